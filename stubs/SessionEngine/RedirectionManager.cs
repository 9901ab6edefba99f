// Stand-in for the session engine's client library Obrotro.RedirectionManager: the USB, input (relative mouse) and
// webcam managers of a running session, over the session's state file (see SessionState.cs). Attaching a device
// redirects it into the session (OnlineCapable), releasing it gives it back to this machine (Online).
using Obrotro.SessionEngine;

namespace Obrotro.RedirectionManager
{
    public enum ManagerCategory
    {
        USB,
        Input,
        Webcam,
    }

    public enum UsbInsertionAction
    {
        DoNothing,
        Auto,
    }

    public enum UsbDeviceConnectionStatus
    {
        Online,
        Available,
        OnlineNeedsDriver,
        OnlineCapable,
        Redirected,
    }

    public sealed class UsbDevice
    {
        public string DeviceId { get; set; } = string.Empty;
        public string DisplayName { get; set; } = string.Empty;
        public string ParentDisplayName { get; set; } = string.Empty;
        public ushort VID { get; set; }
        public ushort PID { get; set; }
        public UsbDeviceConnectionStatus ConnectionStatus { get; set; }
        public bool GenericDevice { get; set; }
        public bool OptiVCEnabled { get; set; }
        public bool DenyRule { get; set; }
        public bool GUsbMode { get; set; }
    }

    public sealed class UsbSettingsData
    {
        public UsbInsertionAction ExistingDevices { get; set; }
        public bool ExistingDevicesReadOnly { get; set; }
        public UsbInsertionAction NewDevices { get; set; }
        public bool NewDevicesReadOnly { get; set; }
    }

    public sealed class InputSettingsData
    {
        public bool RelativeMouseSupportedByHost { get; set; } = true;
        public bool RelativeMouseSuppportedByFeature { get; set; } = true;
        public bool RelativeMouseEnabledByUser { get; set; }
        public bool ConstrainToWindow { get; set; }
        public bool ScaleMouseInput { get; set; }
    }

    public sealed class UsbSettings
    {
        private UsbSettingsData _data = new();

        public UsbSettingsData Get() => _data;

        public void Set(UsbSettingsData data) => _data = data;
    }

    public sealed class InputSettings
    {
        private InputSettingsData _data = new();

        public InputSettingsData Get() => _data;

        public void Set(InputSettingsData data) => _data = data;
    }

    public abstract class Manager
    {
        protected Manager(uint sessionId) => SessionId = sessionId;

        protected uint SessionId { get; }
    }

    public sealed class UsbManager : Manager
    {
        internal UsbManager(uint sessionId) : base(sessionId) { }

        public List<UsbDevice> ListDevices() => SessionState.Load(SessionId).UsbDevices;

        public void AttachDevice(UsbDevice device) => SetStatus(device, UsbDeviceConnectionStatus.OnlineCapable);

        public void ReleaseDevice(UsbDevice device) => SetStatus(device, UsbDeviceConnectionStatus.Online);

        public UsbSettings RetrieveSettings()
        {
            var settings = new UsbSettings();
            settings.Set(SessionState.Load(SessionId).Usb);
            return settings;
        }

        public void StoreSettings(UsbSettings settings) => SessionState.Update(SessionId, state => state.Usb = settings.Get());

        private void SetStatus(UsbDevice device, UsbDeviceConnectionStatus status) =>
            SessionState.Update(SessionId, state =>
            {
                // A device that a policy denies stays where it is.
                foreach (UsbDevice d in state.UsbDevices.Where(d => d.DeviceId == device.DeviceId && !d.DenyRule))
                {
                    d.ConnectionStatus = status;
                }
            });
    }

    public sealed class InputManager : Manager
    {
        internal InputManager(uint sessionId) : base(sessionId) { }

        public InputSettings RetrieveSettings()
        {
            var settings = new InputSettings();
            settings.Set(SessionState.Load(SessionId).Input);
            return settings;
        }

        public void StoreSettings(InputSettings settings) => SessionState.Update(SessionId, state => state.Input = settings.Get());
    }

    public sealed class WCManager : Manager
    {
        internal WCManager(uint sessionId) : base(sessionId) { }

        public bool GetBEffectEnable() => SessionState.Load(SessionId).BackgroundEffect;

        public void SetBEffectEnable(bool enable) => SessionState.Update(SessionId, state => state.BackgroundEffect = enable);
    }

    /// <summary>Holds the managers of the sessions that a client works with.</summary>
    public sealed class Controller
    {
        private readonly Dictionary<(uint, ManagerCategory), Manager> _managers = new();

        public void Initialize(IntPtr ownerWindow, bool desktopSession) { }

        public void AddManager(uint sessionId, ManagerCategory category) =>
            _managers[(sessionId, category)] = category switch
            {
                ManagerCategory.USB => new UsbManager(sessionId),
                ManagerCategory.Input => new InputManager(sessionId),
                ManagerCategory.Webcam => new WCManager(sessionId),
                _ => throw new ArgumentOutOfRangeException(nameof(category)),
            };

        public Manager? GetManager(uint sessionId, ManagerCategory category) => _managers.GetValueOrDefault((sessionId, category));

        public void RemoveAll() => _managers.Clear();
    }
}
