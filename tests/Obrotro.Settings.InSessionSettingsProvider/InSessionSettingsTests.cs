using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.SettingsProvider;

namespace Program.Tests.InSessionSettings;

/// <summary>
/// The in-session provider as the settings host creates it, on a session state file, registry values and a devices
/// file of each test's own (a session id and desktop name that no other test uses).
/// </summary>
public sealed class InSessionSettingsTests : IDisposable
{
    /// <summary>
    /// This is shared by all instances. The atomic increment gives each test its own session id,
    /// desktop name and audio key.
    /// </summary>
    private static int _nextSessionId = 100;
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "obrotro-insession-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// These are the values from before the test, put back in Dispose.
    /// </summary>
    private readonly string? _sessionDir = Environment.GetEnvironmentVariable("OBROTRO_SESSION_DIR");
    private readonly string? _devicesFile = Environment.GetEnvironmentVariable("OBROTRO_DEVICES_FILE");
    private readonly uint _sessionId = (uint)Interlocked.Increment(ref _nextSessionId);

    public InSessionSettingsTests()
    {
        Directory.CreateDirectory(_dir);
        Environment.SetEnvironmentVariable("OBROTRO_SESSION_DIR", _dir);
        TestSetup.SetEnvironment("OBROTRO_DEVICES_FILE", Path.Combine(_dir, "devices.txt"));
        // Each line is a kind and a device name, which are read for the speaker, microphone and
        // camera lists.
        File.WriteAllLines(Path.Combine(_dir, "devices.txt"), new[]
        {
            "microphone: Headset Microphone", "speaker: Headset Earphone", "speaker: Speakers",
            "webcam: Obrotro HDX Web Camera", "webcam: Integrated Camera", "webcam: USB Camera",
        });
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("OBROTRO_SESSION_DIR", _sessionDir);
        TestSetup.SetEnvironment("OBROTRO_DEVICES_FILE", _devicesFile);
        // Only the folder is deleted. Registry values stay, which is why keys are named after the
        // per-test id.
        Directory.Delete(_dir, true);
    }

    private string DesktopName => $"Desktop{_sessionId}";

    private string AudioName => $"Audio{_sessionId}";

    [Fact]
    public void Mouse_SetsAreSeenByTheNextGet()
    {
        ISettingsProvider provider = Provider();
        foreach (string key in new[] { "mouse-use-relative-mouse", "mouse-constraint-pointer-to-window", "mouse-apply-window-scaling" })
        {
            // Each read goes through a new provider, so it shows the set reached the state file.
            Assert.Equal(false, Get(provider, key).SettingValue);
            Assert.Equal(0, provider.SetSetting(key, true).Status);
            Assert.Equal(true, Get(Provider(), key).SettingValue);
        }

        // A host without relative-mouse support hides the setting, and it reads false even though
        // the user turned it on.
        SettingData unsupported = Get(Provider(new { Input = new { RelativeMouseSupportedByHost = false, RelativeMouseEnabledByUser = true } }), "mouse-use-relative-mouse");
        Assert.True(unsupported.Hidden);
        Assert.Equal(false, unsupported.SettingValue);
        // A string is refused for a boolean setting.
        Assert.Equal(1, Provider().SetSetting("mouse-use-relative-mouse", "yes").Status);

        ISettingsProvider unwritable = Provider();
        // A folder where the state file was makes the write fail. The provider was made before, so
        // it still writes to that path.
        File.Delete(Path.Combine(_dir, $"{_sessionId}.json"));
        Directory.CreateDirectory(Path.Combine(_dir, $"{_sessionId}.json"));
        Assert.StartsWith("Error setting value for setting 'mouse-use-relative-mouse'", unwritable.SetSetting("mouse-use-relative-mouse", false).Message);
    }

    [Fact]
    public void DeviceAccess_SetsAreSeenByTheNextGet_APolicyDisabledOneShowsDisabled()
    {
        // Stored numbers are LocalFiles 1 (readOnly), WTWAIN 3 (dontConnect) and WACamMicAudio 9
        // (1|8). The last reads connectAutomatically and is disabled.
        ISettingsProvider provider = Provider(new { Security = new { LocalFiles = 1, WTWAIN = 3, WACamMicAudio = 1 | 8 } });

        Assert.Equal("readOnly", Get(provider, "windows-file-access").SettingValue);
        Assert.Equal("dontConnect", Get(provider, "windows-digital-cameras-and-scanners").SettingValue);
        SettingData micWebcam = Get(provider, "windows-microphones-and-webcams");
        Assert.Equal("connectAutomatically", micWebcam.SettingValue);
        Assert.False(micWebcam.Enabled);

        // The settings that are not locked can still be changed.
        Assert.Equal(0, provider.SetSetting("windows-file-access", "readAndWrite").Status);
        Assert.Equal(0, provider.SetSetting("windows-digital-cameras-and-scanners", "connectAutomatically").Status);
        Assert.Equal("readAndWrite", Get(Provider(), "windows-file-access").SettingValue);
        Assert.Equal("connectAutomatically", Get(Provider(), "windows-digital-cameras-and-scanners").SettingValue);
    }

    [Theory]
    [InlineData("windows-file-access", 3 | 0x10, "noAccess", true)]
    public void AccessSetting_LowBitsGiveTheValue_TheDisabledBitDisablesIt(string key, int stored, string value, bool enabled)
    {
        // This maps the key to its Security option, and any other key falls to WTWAIN.
        string option = key == "windows-file-access" ? "LocalFiles" : key == "windows-microphones-and-webcams" ? "WACamMicAudio" : "WTWAIN";
        SettingData data = Get(Provider(new { Security = new Dictionary<string, int> { [option] = stored } }), key);

        Assert.Equal(value, data.SettingValue);
        Assert.Equal(enabled, (bool)data.Enabled);
    }

    [Fact]
    public void AccessSetting_SetStoresTheAccessType_AndRejectsOtherValues()
    {
        ISettingsProvider provider = Provider();

        provider.SetSetting("windows-digital-cameras-and-scanners", "connectAutomatically");
        provider.SetSetting("windows-microphones-and-webcams", "dontConnect");
        provider.SetSetting("windows-file-access", "askMeEveryTime");
        // The access type is stored as a number per option: connectAutomatically 1, dontConnect 3
        // and askMeEveryTime 0.
        JObject security = (JObject)State()["Security"]!;
        Assert.Equal(1, (int)security["WTWAIN"]!);
        Assert.Equal(3, (int)security["WACamMicAudio"]!);
        Assert.Equal(0, (int)security["LocalFiles"]!);

        Assert.Equal(1, provider.SetSetting("windows-file-access", "sometimes").Status);
        // A number is refused, and only the names are taken.
        Assert.Equal(1, provider.SetSetting("windows-file-access", 2L).Status);
    }

    [Fact]
    public void MonitorLayout_RoundTripsThroughTheRegistry()
    {
        // With no layout stored, the setting still returns one monitor.
        var single = JsonConvert.DeserializeObject<JObject>((string)Get(Provider(), "monitor-layout").SettingValue!)!;
        Assert.Single(single["monitors"]!);

        const string layout = "{\"monitors\":[{\"id\":\"a\",\"dpi\":96,\"x\":0,\"y\":0,\"width\":50,\"height\":100,\"isPrimary\":false}," +
                              "{\"id\":\"b\",\"dpi\":144,\"x\":50,\"y\":25,\"width\":50,\"height\":75,\"isPrimary\":true}]}";
        // The layout is sent as a JSON string, not an object.
        Assert.Equal(0, Provider().SetSetting("monitor-layout", layout).Status);

        JArray monitors = (JArray)JsonConvert.DeserializeObject<JObject>((string)Get(Provider(), "monitor-layout").SettingValue!)!["monitors"]!;
        Assert.Equal(2, monitors.Count);
        // Ids are renumbered by position, so the second monitor becomes monitor-1. dpi returns as
        // a long, and positions and sizes return as doubles though sent as integers.
        Assert.Equal(new object[] { "monitor-1", 144L, 50.0, 25.0, 50.0, 75.0, true },
            new[] { "id", "dpi", "x", "y", "width", "height", "isPrimary" }.Select(p => ((JValue)monitors[1][p]!).Value));
        // Only the monitor marked primary keeps isPrimary.
        Assert.False((bool)monitors[0]["isPrimary"]!);
    }

    [Fact]
    public void MonitorLayout_WithoutAPrimaryMonitorOrAsNoString_IsRejected()
    {
        ISettingsProvider provider = Provider();

        // A layout without a primary monitor is refused.
        Assert.Equal(1, provider.SetSetting("monitor-layout", "{\"monitors\":[{\"id\":\"a\",\"dpi\":96,\"x\":0,\"y\":0,\"width\":100,\"height\":100,\"isPrimary\":false}]}").Status);
        // A JObject instead of a string is refused, here with an empty monitor list as well.
        Assert.Equal(1, provider.SetSetting("monitor-layout", JObject.Parse("{\"monitors\":[]}")).Status);
        // After both refusals the layout still reads, with a first monitor 100 wide.
        Assert.Equal(100.0, JObject.Parse((string)Get(Provider(), "monitor-layout").SettingValue!)["monitors"]![0]!["width"]!.Value<double>());
    }

    [Fact]
    public void DesktopDisplay_SetIsSeenByTheNextGet()
    {
        // The default is scale-to-fit, and "stretched" is not an accepted value.
        Assert.Equal("scale-to-fit", Get(Provider(), "desktop-display").SettingValue);
        Assert.Equal(0, Provider().SetSetting("desktop-display", "best-resolution").Status);
        Assert.Equal("best-resolution", Get(Provider(), "desktop-display").SettingValue);
        Assert.Equal(1, Provider().SetSetting("desktop-display", "stretched").Status);
    }

    [Fact]
    public void Audio_ChosenDevicesAndNoiseSuppressionAreKeptPerAudioSession()
    {
        ISettingsProvider provider = Provider();
        DropdownChoice speakers = Dropdown(Get(provider, "default-speaker"));
        // The system default entry comes first, then the speaker lines from the devices file.
        // Microphone lines are left out.
        Assert.Equal(new[] { "obrotro-system-default", "Headset Earphone", "Speakers" }, speakers.Options);
        Assert.Equal("obrotro-system-default", speakers.Selected);

        Assert.Equal(0, provider.SetSetting("default-speaker", "Speakers").Status);
        Assert.Equal(0, provider.SetSetting("default-microphone", "Headset Microphone").Status);
        Assert.Equal(0, provider.SetSetting("noise-suppression", "high").Status);
        Assert.Equal("Speakers", Dropdown(Get(Provider(), "default-speaker")).Selected);
        Assert.Equal("Headset Microphone", Dropdown(Get(Provider(), "default-microphone")).Selected);
        Assert.Equal("high", Get(Provider(), "noise-suppression").SettingValue);
        // Choices are kept under HKCU Audio\<ClientAudioSessionName>, taken from the state file's
        // ProfileStrings.
        Assert.Equal("Speakers", Registry.CurrentUser.OpenSubKey($@"SOFTWARE\Obrotro\Audio\{AudioName}")!.GetValue("PreferredAudioPlaybackDevice"));

        // Going back to the system default entry is accepted like a device name.
        Assert.Equal(0, provider.SetSetting("default-speaker", "obrotro-system-default").Status);
        Assert.Equal("obrotro-system-default", Dropdown(Get(Provider(), "default-speaker")).Selected);
    }

    [Fact]
    public void Audio_WithoutAnAudioSessionName_UsesTheDefaultAudioKey()
    {
        // ProfileStrings has no ClientAudioSessionName, so values go to the Audio key itself.
        ISettingsProvider provider = Provider(new { ProfileStrings = new { WindowTitle = "Desktop" } });

        Assert.Equal(0, provider.SetSetting("default-speaker", "Speakers").Status);
        Assert.Equal(0, provider.SetSetting("default-microphone", "Headset Microphone").Status);
        Assert.Equal(0, provider.SetSetting("noise-suppression", "low").Status);
        Assert.Equal("Headset Microphone", Dropdown(Get(provider, "default-microphone")).Selected);
        Assert.Equal("low", Get(provider, "noise-suppression").SettingValue);
        Assert.Equal("Speakers", Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Obrotro\Audio")!.GetValue("PreferredAudioPlaybackDevice"));
    }

    /// <summary>
    /// A DWORD 1 reads low. A string "2" reads none. A DWORD 7 is no known level and fails.
    /// </summary>
    [Theory]
    [InlineData(1, 0, "low")]
    [InlineData("2", 0, "none")]
    [InlineData(7, 1, null)]
    public void NoiseSuppression_OnlyAKnownDWordIsRead(object stored, int status, string? value)
    {
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey($@"SOFTWARE\Obrotro\Audio\{AudioName}"))
            key.SetValue("NoiseSuppressionLevel", stored);

        SettingResponse response = Provider().GetSetting("noise-suppression");

        Assert.Equal(status, response.Status);
        Assert.Equal(value, response.Data?.SettingValue);
        // A level stored as a string is deleted from the key when it is read.
        if (stored is string)
            Assert.Null(Registry.CurrentUser.OpenSubKey($@"SOFTWARE\Obrotro\Audio\{AudioName}")!.GetValue("NoiseSuppressionLevel"));
    }

    [Fact]
    public void NoiseSuppression_SetTakesOnlyItsNames()
    {
        ISettingsProvider provider = Provider();

        Assert.Equal(1, provider.SetSetting("noise-suppression", 2L).Status);
        Assert.Equal(1, provider.SetSetting("noise-suppression", "medium").Status);
        Assert.Equal(0, provider.SetSetting("noise-suppression", "low").Status);
        // Only the names low and none are accepted. low is stored as DWORD 1, the same number that
        // reads back as low.
        Assert.Equal(1, Registry.CurrentUser.OpenSubKey($@"SOFTWARE\Obrotro\Audio\{AudioName}")!.GetValue("NoiseSuppressionLevel"));
    }

    [Fact]
    public void Webcam_ChosenCameraAndBackgroundBlurAreKept()
    {
        ISettingsProvider provider = Provider();
        DropdownChoice cameras = Dropdown(Get(provider, "available-camera"));
        // The HDX web camera line in the devices file is not offered as a choice.
        Assert.Equal(new[] { "obrotro-system-default", "Integrated Camera", "USB Camera" }, cameras.Options);

        Assert.Equal(0, provider.SetSetting("available-camera", "USB Camera").Status);
        Assert.Equal(0, provider.SetSetting("background-blur", true).Status);
        Assert.Equal("USB Camera", Dropdown(Get(Provider(), "available-camera")).Selected);
        // The chosen camera is kept under a value named after the session name.
        Assert.Equal("USB Camera", Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Obrotro\HDXRealTime\WebCams")!.GetValue(DesktopName));
        SettingData blur = Get(Provider(), "background-blur");
        Assert.Equal(true, blur.SettingValue);
        Assert.True(blur.Enabled);
    }

    [Theory]
    [InlineData(@"HKEY_CURRENT_USER\SOFTWARE\Obrotro\HDXRealTime", "enableClientWebcamSelection", 0)]
    [InlineData(@"HKEY_LOCAL_MACHINE\SOFTWARE\Obrotro\ICA Client\Engine\Lockdown Profiles\All Regions\Lockdown\Virtual Channels\Multimedia", "SpeedScreenMMA", "false")]
    [InlineData(@"HKEY_CURRENT_USER\SOFTWARE\Obrotro\ICA Client\Engine\Lockdown Profiles\All Regions\Lockdown\Virtual Channels\Multimedia", "SpeedScreenMMA", "false")]
    [InlineData(@"HKEY_CURRENT_USER\SOFTWARE\Obrotro\HDXRealTime\Policies", null, 0)]
    public void Webcam_SelectionIsDisabledByEachOfItsSwitches(string keyName, string? valueName, object value)
    {
        // A null name stands for the value named after this desktop under HDXRealTime\Policies.
        valueName ??= DesktopName;
        Registry.SetValue(keyName, valueName, value);
        try
        {
            ISettingsProvider provider = Provider();
            Assert.Equal("Webcam selection is disabled.", provider.GetSetting("available-camera").Message);
            Assert.Equal(1, provider.SetSetting("available-camera", "USB Camera").Status);
        }
        finally
        {
            // Each switch is set back on (1 or "true", to match its type) so the Get below and
            // later tests see selection allowed.
            Registry.SetValue(keyName, valueName, value is int ? 1 : "true");
        }
        Assert.Equal(0, Provider().GetSetting("available-camera").Status);
    }

    [Fact]
    public void Webcam_WithoutASessionName_HasNoCameraChoice_AndAnEnforcedEffectDisablesBlur()
    {
        // An empty session name and ProfileStrings without names leave no camera choice.
        Assert.Equal(1, Provider(sessionName: "", state: new { ProfileStrings = new { } }).GetSetting("available-camera").Status);

        // This HKLM value is shared by every test, so it is set back to 0 in finally.
        Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Obrotro\HDXRealTime", "EnforceBackgroundEffect", 1);
        try
        {
            Assert.False(Get(Provider(), "background-blur").Enabled);
        }
        finally
        {
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Obrotro\HDXRealTime", "EnforceBackgroundEffect", 0);
        }
    }

    [Fact]
    public void UsbAutoConnect_SetsAreSeenByTheNextGet_AReadOnlyOneShowsDisabled()
    {
        // ExistingDevices "Auto" reads as auto-connect on session start. NewDevicesReadOnly locks
        // only the new-device setting.
        ISettingsProvider provider = Provider(new { Usb = new { ExistingDevices = "Auto", NewDevicesReadOnly = true } });
        Assert.Equal(true, Get(provider, "device-auto-connect-on-session-start").SettingValue);
        Assert.False(Get(provider, "device-auto-connect-new-device").Enabled);
        Assert.True(Get(provider, "device-auto-connect-on-session-start").Enabled);

        Assert.Equal(0, provider.SetSetting("device-auto-connect-on-session-start", false).Status);
        Assert.Equal(0, provider.SetSetting("device-auto-connect-new-device", true).Status);
        Assert.Equal(false, Get(Provider(), "device-auto-connect-on-session-start").SettingValue);
        Assert.Equal(true, Get(Provider(), "device-auto-connect-new-device").SettingValue);
        // A string is refused for the boolean.
        Assert.Equal(1, provider.SetSetting("device-auto-connect-new-device", "on").Status);
    }

    [Fact]
    public void Devices_ARedirectedDeviceShowsRedirected_AndTheListIsRefreshed()
    {
        // DenyRule shows as PolicyRestricted, and a device Redirected elsewhere shows as
        // DifferentSession.
        ISettingsProvider provider = Provider(new
        {
            UsbDevices = new object[]
            {
                new { DeviceId = "usb-1", DisplayName = "Flash Drive", VID = 1921, PID = 21863, ConnectionStatus = "Online", GenericDevice = true },
                new { DeviceId = "usb-2", DisplayName = "Card Reader", ConnectionStatus = "Online", GenericDevice = true, DenyRule = true },
                new { DeviceId = "usb-3", DisplayName = "Printer", ConnectionStatus = "Redirected", GenericDevice = true },
            },
        });
        JArray devices = JArray.Parse((string)Get(provider, "devices-info").SettingValue!);
        Assert.Equal(new[] { "None", "PolicyRestricted", "DifferentSession" }, devices.Select(d => (string)d["disableReason"]!));
        Assert.Equal(new[] { "localDevice", "localDevice", "otherSession" }, devices.Select(d => (string)d["currentConnections"]![0]!));
        // VID comes back as vendorId.
        Assert.Equal(1921, (int)devices[0]["vendorId"]!);

        var output = new StringWriter();
        TextWriter console = Console.Out;
        // The refresh request is written to standard output. Console is process-wide, so it is put
        // back in finally.
        Console.SetOut(output);
        try
        {
            Assert.Equal(0, provider.SetSetting("device-redirect", "{\"deviceId\":\"usb-1\",\"redirectToSession\":true}").Status);
            // The refresh can come later. SpinUntil returns false after 10 seconds without
            // throwing, and the Contains below then fails.
            SpinWait.SpinUntil(() => output.ToString().Contains("refresh devices-info"), TimeSpan.FromSeconds(10));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("refresh devices-info", output.ToString());
        // A fresh provider shows the device as redirected to this session.
        JToken redirected = JArray.Parse((string)Get(Provider(), "devices-info").SettingValue!)[0];
        Assert.True((bool)redirected["redirectToSession"]!);
        Assert.Equal("currentSession", (string)redirected["currentConnections"]![0]!);

        // An unknown or missing deviceId fails. devices-info can't be set, and device-redirect
        // can't be read.
        Assert.Equal(1, provider.SetSetting("device-redirect", "{\"deviceId\":\"usb-9\",\"redirectToSession\":true}").Status);
        Assert.Equal(1, provider.SetSetting("device-redirect", "{\"redirectToSession\":true}").Status);
        Assert.Equal(1, provider.SetSetting("devices-info", "[]").Status);
        Assert.Equal(1, provider.GetSetting("device-redirect").Status);
    }

    private sealed record DropdownChoice(string[] Options, string Selected);

    private static DropdownChoice Dropdown(SettingData data)
    {
        JObject json = JObject.Parse((string)data.SettingValue!);
        return new DropdownChoice(json["availableOptions"]!.Select(o => (string)o["value"]!).ToArray(), (string)json["selectedOption"]!);
    }

    private static SettingData Get(ISettingsProvider provider, string key)
    {
        SettingResponse response = provider.GetSetting(key);
        Assert.True(response.Status == 0, response.Message);
        return response.Data!;
    }

    private JObject State() => JObject.Parse(File.ReadAllText(Path.Combine(_dir, $"{_sessionId}.json")));

    /// <summary>The provider as the settings host creates it; a state, when given, becomes the session's state file.</summary>
    private ISettingsProvider Provider(object? state = null, string? sessionName = null)
    {
        string file = Path.Combine(_dir, $"{_sessionId}.json");
        // A given state always replaces the file. Without one an existing file is kept, so values
        // set earlier carry over to the next provider.
        if (state != null || !File.Exists(file))
        {
            JObject json = JObject.FromObject(state ?? new { });
            // The desktop and audio names come from this test's id unless the state brings its own
            // ProfileStrings. An empty one gives neither name.
            json["ProfileStrings"] ??= JObject.FromObject(new { WindowTitle = DesktopName, ClientAudioSessionName = AudioName });
            File.WriteAllText(file, json.ToString());
        }
        // session-name defaults to the desktop name. The webcam test passes an empty one.
        var options = new Dictionary<string, string> { ["session-id"] = _sessionId.ToString(), ["session-name"] = sessionName ?? DesktopName };
        // "in-session" must yield exactly one provider.
        return Assert.Single(new HostServices(options).CreateProviders("in-session"));
    }
}
