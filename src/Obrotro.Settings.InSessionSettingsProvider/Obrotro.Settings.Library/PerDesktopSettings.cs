using System.Globalization;
using Microsoft.Win32;

namespace Obrotro.Settings.Library
{
    /// <summary>
    /// The settings that a published desktop keeps from one session to the next, in the user's registry under the
    /// desktop's name. The monitor layout is a list of "x,y,width,height,dpi" and the index of the primary monitor.
    /// </summary>
    public sealed class PerDesktopSettings
    {
        private const string RegKey_Desktops = "SOFTWARE\\Obrotro\\Desktop Viewer\\Desktops";
        private const string RegKeyName_ArtificialMonitors = "ArtificialMonitors";
        private const string RegKeyName_PrimaryArtificialMonitor = "PrimaryArtificialMonitor";

        private readonly string _regKey;
        private ArtificialMonitorLayout? _artificialMonitorLayout;
        /// <summary>
        /// _loaded, not a null layout, marks a finished load, because null is a valid result
        /// meaning none was saved. Without it, every read would query the registry again.
        /// </summary>
        private bool _loaded;

        public PerDesktopSettings(string desktopName)
        {
            _regKey = RegKey_Desktops + "\\" + desktopName;
        }

        /// <summary>The desktop's monitor layout, or null when none was saved.</summary>
        public ArtificialMonitorLayout? ArtificialMonitorLayout
        {
            get
            {
                if (!_loaded)
                {
                    _artificialMonitorLayout = LoadMonitorLayoutFromRegistry();
                    _loaded = true;
                }
                return _artificialMonitorLayout;
            }
            set
            {
                // Setting the layout marks it loaded, so a later read never replaces it from the
                // registry. Nothing is written until SaveMonitorLayoutToRegistry.
                _artificialMonitorLayout = value;
                _loaded = true;
            }
        }

        public void SaveMonitorLayoutToRegistry()
        {
            using RegistryKey key = Registry.CurrentUser.CreateSubKey(_regKey, true);
            // A null layout removes both values. DeleteValue with false does not throw when a
            // value is absent.
            if (ArtificialMonitorLayout == null)
            {
                key.DeleteValue(RegKeyName_ArtificialMonitors, false);
                key.DeleteValue(RegKeyName_PrimaryArtificialMonitor, false);
                return;
            }

            // Invariant culture keeps '.' as the decimal mark, so commas stay separators. For
            // example, a monitor at (0.5, 0, 0.5, 1) with DPI 144 is stored as "0.5,0,0.5,1,144".
            string[] monitors = ArtificialMonitorLayout.ArtificialMonitors
                .Select(m => string.Join(",", new[] { m.LayoutRect.X, m.LayoutRect.Y, m.LayoutRect.Width, m.LayoutRect.Height, m.DPI }
                    .Select(n => n.ToString(CultureInfo.InvariantCulture))))
                .ToArray();
            key.SetValue(RegKeyName_ArtificialMonitors, monitors, RegistryValueKind.MultiString);
            key.SetValue(RegKeyName_PrimaryArtificialMonitor, ArtificialMonitorLayout.PrimaryMonitor, RegistryValueKind.DWord);
        }

        private ArtificialMonitorLayout? LoadMonitorLayoutFromRegistry()
        {
            using RegistryKey? key = Registry.CurrentUser.OpenSubKey(_regKey);
            // Both values must be present with the kinds written by Save (MultiString and DWord);
            // otherwise no layout is returned.
            if (key?.GetValue(RegKeyName_ArtificialMonitors) is not string[] monitors || key.GetValue(RegKeyName_PrimaryArtificialMonitor) is not int primary)
            {
                return null;
            }

            ArtificialMonitor[] artificialMonitors = monitors.Select(monitor =>
            {
                // An entry that is not five invariant numbers throws here, and the getter does not
                // catch it.
                float[] n = monitor.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                return new ArtificialMonitor { LayoutRect = new System.Drawing.RectangleF(n[0], n[1], n[2], n[3]), DPI = (int)n[4] };
            }).ToArray();
            // Validation throws ArgumentException for an empty list or a primary index outside it.
            return new ArtificialMonitorLayout(artificialMonitors, primary, true);
        }
    }
}
