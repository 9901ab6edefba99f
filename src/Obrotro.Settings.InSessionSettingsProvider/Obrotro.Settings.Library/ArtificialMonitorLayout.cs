using System.Drawing;

namespace Obrotro.Settings.Library
{
    /// <summary>One monitor of an artificial layout: its place and size relative to the session window, and its DPI.</summary>
    public sealed class ArtificialMonitor
    {
        /// <summary>
        /// Fractions of the session window. OneMonitor's (0, 0, 1, 1) covers all of it.
        /// </summary>
        public RectangleF LayoutRect { get; set; }

        public int DPI { get; set; }
    }

    /// <summary>The monitors that a desktop session is given in place of the machine's own, and which is primary.</summary>
    public sealed class ArtificialMonitorLayout
    {
        public ArtificialMonitorLayout(ArtificialMonitor[] monitors, int primaryMonitor, bool validate)
        {
            // With validate false, an empty array or an out-of-range primary index is kept as
            // given.
            if (validate && (monitors.Length == 0 || primaryMonitor < 0 || primaryMonitor >= monitors.Length))
            {
                throw new ArgumentException($"Invalid monitor layout: {monitors.Length} monitor(s), primary monitor {primaryMonitor}.");
            }

            // The array is stored, not copied, so later changes by the caller show through here.
            ArtificialMonitors = monitors;
            PrimaryMonitor = primaryMonitor;
        }

        /// <summary>A single monitor filling the session window.</summary>
        public static ArtificialMonitorLayout OneMonitor =>
            new(new[] { new ArtificialMonitor { LayoutRect = new RectangleF(0, 0, 1, 1), DPI = 96 } }, 0, false);

        public ArtificialMonitor[] ArtificialMonitors { get; }

        public int ArtificialMonitorCount => ArtificialMonitors.Length;

        public int PrimaryMonitor { get; }
    }
}
