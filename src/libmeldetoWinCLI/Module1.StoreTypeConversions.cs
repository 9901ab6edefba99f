internal partial class Module1 {
    /// <summary>
    /// Maps each of the three native store types to the managed member of the same name.
    /// </summary>
    internal static MeldeTo.CLI.GacsStoreTypeCLI ToManagedStoreType(MeldeTo.GacsStoreType nativeType) {
        switch (nativeType) {
        case MeldeTo.GacsStoreType.StorefrontOnPrem:
            return MeldeTo.CLI.GacsStoreTypeCLI.StorefrontOnPrem;
        case MeldeTo.GacsStoreType.StorefrontCloud:
            return MeldeTo.CLI.GacsStoreTypeCLI.StorefrontCloud;
        case MeldeTo.GacsStoreType.CustomPortal:
            return MeldeTo.CLI.GacsStoreTypeCLI.CustomPortal;
        }
        // Reached by any value matching no case, such as an integer cast to the enum.
        throw new System.ArgumentException("Unknown native store type");
    }
    /// <summary>
    /// Inverse of ToManagedStoreType; a round trip through both keeps the three listed members
    /// unchanged.
    /// </summary>
    internal static MeldeTo.GacsStoreType ToNativeStoreType(MeldeTo.CLI.GacsStoreTypeCLI managedType) {
        switch (managedType) {
        case MeldeTo.CLI.GacsStoreTypeCLI.StorefrontOnPrem:
            return MeldeTo.GacsStoreType.StorefrontOnPrem;
        case MeldeTo.CLI.GacsStoreTypeCLI.StorefrontCloud:
            return MeldeTo.GacsStoreType.StorefrontCloud;
        case MeldeTo.CLI.GacsStoreTypeCLI.CustomPortal:
            return MeldeTo.GacsStoreType.CustomPortal;
        }
        // Unlisted values throw rather than map to a default.
        throw new System.ArgumentException("Unknown managed store type");
    }
}
