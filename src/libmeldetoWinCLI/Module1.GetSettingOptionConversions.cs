/*
 * Converts fallback options between the native MeldeTo enums and the MeldeTo.CLI enums in both
 * directions, and converts document types from CLI to native only. Each value maps to the member
 * of the same name through an explicit case, not a numeric cast, so the two enums' underlying
 * numbers need not match.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// For example, native SyncSilent returns CLI SyncSilent.
    /// </summary>
    internal static MeldeTo.CLI.GacsGetFallbackOptionCLI GacsCLR(MeldeTo.GacsGetFallbackOption nativeType)
    {
        switch (nativeType)
        {
        case MeldeTo.GacsGetFallbackOption.NoFallback:
            return MeldeTo.CLI.GacsGetFallbackOptionCLI.NoFallback;
        case MeldeTo.GacsGetFallbackOption.ReturnExpiredOnExpiry:
            return MeldeTo.CLI.GacsGetFallbackOptionCLI.ReturnExpiredOnExpiry;
        case MeldeTo.GacsGetFallbackOption.SyncSilent:
            return MeldeTo.CLI.GacsGetFallbackOptionCLI.SyncSilent;
        case MeldeTo.GacsGetFallbackOption.SyncInteractive:
            return MeldeTo.CLI.GacsGetFallbackOptionCLI.SyncInteractive;
        }
        // Reached by any value with no case, such as an undefined integer cast to the enum,
        // because the switch has no default.
        throw new System.ArgumentException("Unknown native fallback option type");
    }

    /// <summary>
    /// Inverse of GacsCLR; applying GacsCLR then GacsNative returns the starting value for all four
    /// options.
    /// </summary>
    internal static MeldeTo.GacsGetFallbackOption GacsNative(MeldeTo.CLI.GacsGetFallbackOptionCLI managedType)
    {
        switch (managedType)
        {
        case MeldeTo.CLI.GacsGetFallbackOptionCLI.NoFallback:
            return MeldeTo.GacsGetFallbackOption.NoFallback;
        case MeldeTo.CLI.GacsGetFallbackOptionCLI.ReturnExpiredOnExpiry:
            return MeldeTo.GacsGetFallbackOption.ReturnExpiredOnExpiry;
        case MeldeTo.CLI.GacsGetFallbackOptionCLI.SyncSilent:
            return MeldeTo.GacsGetFallbackOption.SyncSilent;
        case MeldeTo.CLI.GacsGetFallbackOptionCLI.SyncInteractive:
            return MeldeTo.GacsGetFallbackOption.SyncInteractive;
        }
        throw new System.ArgumentException("Unknown managed fallback option type");
    }

    /// <summary>
    /// Overload of GacsNative, chosen by the argument's enum type; Public, Private and Any map by
    /// name.
    /// </summary>
    internal static MeldeTo.GacsGetSettingDocumentType GacsNative(MeldeTo.CLI.GacsGetSettingDocumentTypeCLI managedType)
    {
        switch (managedType)
        {
        case MeldeTo.CLI.GacsGetSettingDocumentTypeCLI.Public:
            return MeldeTo.GacsGetSettingDocumentType.Public;
        case MeldeTo.CLI.GacsGetSettingDocumentTypeCLI.Private:
            return MeldeTo.GacsGetSettingDocumentType.Private;
        case MeldeTo.CLI.GacsGetSettingDocumentTypeCLI.Any:
            return MeldeTo.GacsGetSettingDocumentType.Any;
        }
        throw new System.ArgumentException("Unknown managed document type");
    }
}
