internal class InstallerProcessOperations
{
};
