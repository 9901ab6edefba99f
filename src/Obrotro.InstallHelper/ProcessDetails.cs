/// <summary>
/// Plain data holder with four public string fields; none is initialised, so each starts as null.
/// </summary>
internal class ProcessDetails
{
    public string name;
    public string installRegKeyName;
    public string installRegValueName;
    public string cmdLineArgs;
}
