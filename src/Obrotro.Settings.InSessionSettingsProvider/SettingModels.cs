namespace Obrotro.Settings.InSessionSettingsProvider
{
    // The JSON shapes of the settings' values, as the Settings UI reads and writes them.

    /// <summary>A USB device in the "devices-info" list.</summary>
    internal sealed class UsbDevice
    {
        /// <summary>
        /// Property names follow the JSON keys the Settings UI uses, including the capitals in
        /// IsRedirectionAllowed, so keep their spelling and case.
        /// </summary>
        public string deviceId { get; set; } = string.Empty;
        public string deviceName { get; set; } = string.Empty;
        public string parentName { get; set; } = string.Empty;
        public int vendorId { get; set; }
        public int productId { get; set; }
        public List<string> currentConnections { get; set; } = new();
        public bool redirectToSession { get; set; }
        public bool IsRedirectionAllowed { get; set; }
        public string disableReason { get; set; } = string.Empty;
    }

    /// <summary>The value of "device-redirect": which device, and whether to redirect it into the session or release it.</summary>
    internal sealed class UsbDeviceRedirectSet
    {
        /// <summary>
        /// Null when the JSON has no deviceId.
        /// </summary>
        public string? deviceId { get; set; }
        public bool redirectToSession { get; set; }
    }

    /// <summary>The value of "monitor-layout"; positions and sizes are in hundredths of the session window.</summary>
    internal sealed class ArtificialMonitorLayout
    {
        public List<ArtificialMonitor> monitors { get; set; } = new();
    }

    internal sealed class ArtificialMonitor
    {
        public string id { get; set; } = string.Empty;
        public uint dpi { get; set; }
        /// <summary>
        /// In hundredths, e.g. x = 50 puts the monitor's left edge halfway across the session
        /// window.
        /// </summary>
        public float x { get; set; }
        public float y { get; set; }
        public float width { get; set; }
        public float height { get; set; }
        public bool isPrimary { get; set; }
    }

    /// <summary>A choice among devices: the options offered and the one selected.</summary>
    internal sealed class DropdownOptions
    {
        public List<DropdownOptionItem> availableOptions { get; set; } = new();
        public string selectedOption { get; set; } = string.Empty;
    }

    internal sealed class DropdownOptionItem
    {
        public string value { get; set; } = string.Empty;
        public string label { get; set; } = string.Empty;
        public bool requireLocalization { get; set; }
    }
}
