using Newtonsoft.Json;
using Obrotro.Settings.Common.Models.Requests;

namespace Program.Tests.SettingsCommon;

public class SettingsCommonTests
{
    [Fact]
    public void GetSettingKeys_ReadsEitherJsonShape()
    {
        // The settings items are used in place of SettingKeys when both are present, and the item
        // with a blank key is dropped.
        var fromItems = JsonConvert.DeserializeObject<GetSettingsParams>("{\"settings\":[{\"settingKey\":\"a\"},{\"settingKey\":\"\"},{\"settingKey\":\"b\"}],\"SettingKeys\":[\"x\"]}")!;
        var fromKeys = JsonConvert.DeserializeObject<GetSettingsParams>("{\"SettingKeys\":[\"x\",\"y\"]}")!;

        Assert.Equal(new[] { "a", "b" }, fromItems.GetSettingKeys());
        Assert.Equal(new[] { "x", "y" }, fromKeys.GetSettingKeys());
        // With neither shape present the result is empty, not null.
        Assert.Empty(new GetSettingsParams().GetSettingKeys());
    }
}
