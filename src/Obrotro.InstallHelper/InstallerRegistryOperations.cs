internal class InstallerRegistryOperations
{
};
