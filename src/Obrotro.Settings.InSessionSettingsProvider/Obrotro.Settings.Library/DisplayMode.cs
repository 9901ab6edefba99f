namespace Obrotro.Settings.Library
{
    /// <summary>How a desktop session's display fits the session window.</summary>
    public enum DisplayMode
    {
        /// <summary>
        /// These numbers are the DWORD values stored in the registry, so they must not be
        /// renumbered.
        /// </summary>
        Undefined = 0,
        ActualSize = 1,
        ScaleToFit = 2,
        BestResolution = 3,
    }
}
