using Microsoft.Win32;
using Newtonsoft.Json;
using Obrotro.Settings.Common.Models.Requests;
using Obrotro.Settings.Common.Models.Responses;

namespace Program.Tests.SettingsCommon;

public class SettingsCommonTests
{
    [Fact]
    public void GetSettingKeys_ReadsEitherJsonShape()
    {
        var fromItems = JsonConvert.DeserializeObject<GetSettingsParams>("{\"settings\":[{\"settingKey\":\"a\"},{\"settingKey\":\"\"},{\"settingKey\":\"b\"}],\"SettingKeys\":[\"x\"]}")!;
        var fromKeys = JsonConvert.DeserializeObject<GetSettingsParams>("{\"SettingKeys\":[\"x\",\"y\"]}")!;

        Assert.Equal(new[] { "a", "b" }, fromItems.GetSettingKeys());
        Assert.Equal(new[] { "x", "y" }, fromKeys.GetSettingKeys());
        Assert.Empty(new GetSettingsParams().GetSettingKeys());
    }

    [Fact]
    public void EnabledState_NamedMembersCarryTheirValueAndSerialize()
    {
        Assert.True(EnabledState.True && EnabledState.Enabled && EnabledState.supported);
        Assert.False(EnabledState.False || EnabledState.Disabled || EnabledState.not_supported);

        string json = JsonConvert.SerializeObject(new SettingData { SettingKey = "k", Enabled = EnabledState.not_supported });
        Assert.Contains("\"enabled\":{\"value\":false}", json);
    }

    [Fact]
    public void RegistryStandIn_KeepsTypedValuesCaseInsensitively()
    {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Obrotro\Tests"))
        {
            key.SetValue("Name", "value");
            key.SetValue("Count", 7, RegistryValueKind.DWord);
            key.SetValue("Big", 1L << 40, RegistryValueKind.QWord);
            key.SetValue("List", new[] { "a", "b" });
            key.SetValue("Path", "%HOME%/x", RegistryValueKind.ExpandString);
        }

        using RegistryKey? read = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\obrotro\TESTS");
        Assert.NotNull(read);
        Assert.Equal(@"HKEY_LOCAL_MACHINE\Software\Obrotro\Tests", read!.Name, ignoreCase: true);
        Assert.Equal("value", read.GetValue("NAME"));
        Assert.Equal(7, read.GetValue("Count"));
        Assert.Equal(1L << 40, read.GetValue("Big"));
        Assert.Equal(RegistryValueKind.QWord, read.GetValueKind("Big"));
        Assert.Equal(new[] { "a", "b" }, read.GetValue("List"));
        Assert.Equal(Environment.GetEnvironmentVariable("HOME") + "/x", read.GetValue("Path"));
        Assert.Equal("none", read.GetValue("Missing", "none"));
        Assert.Equal(7, Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Obrotro\Tests", "count", null));
        Assert.Null(Registry.GetValue(@"HKEY_LOCAL_MACHINE\Software\Obrotro\NoSuchKey", "count", 1));
        Assert.Contains("Tests", Registry.LocalMachine.OpenSubKey(@"Software\Obrotro")!.GetSubKeyNames());

        read.DeleteValue("name");
        Assert.Null(read.GetValue("Name"));
        Assert.Throws<ArgumentException>(() => read.DeleteValue("Name"));
        read.DeleteValue("Name", false);
    }
}
