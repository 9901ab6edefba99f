using System.Diagnostics;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obrotro.Settings.Common.Models.Responses;
using Obrotro.Settings.Common.SettingsProvider;

namespace Program.Tests.AccountManagement;

/// <summary>A stores file for the SelfService stand-in, and the install folder that SspStarter starts it from.</summary>
public abstract class StoresTestBase : IDisposable
{
    /// <summary>
    /// This is saved so that Dispose can restore it.
    /// </summary>
    private readonly string? _oldStores = Environment.GetEnvironmentVariable("OBROTRO_SSP_STORES");
    /// <summary>
    /// A unique name, so tests never share a stores file.
    /// </summary>
    protected readonly string StoresFile = Path.Combine(Path.GetTempPath(), $"obrotro-stores-{Guid.NewGuid():N}.json");

    protected StoresTestBase()
    {
        // With AllowAddStore false, add-store is hidden. s2 starts as "Lab" with no resources.
        File.WriteAllText(StoresFile, """
            { "AllowAddStore": false, "Stores": [
              { "Id": "s1", "Name": "Work", "ShowInMenu": true, "Resources": [ { "Id": "r1", "Name": "Notepad" } ] },
              { "Id": "s2", "Name": "Lab", "ShowInMenu": true, "Resources": [] } ] }
            """);
        Environment.SetEnvironmentVariable("OBROTRO_SSP_STORES", StoresFile);
        // the test output folder holds SelfServicePlugin/SelfService.exe, as an install folder does
        using var key = Registry.LocalMachine.CreateSubKey(@"Software\Obrotro\Install\ICA Client");
        // The test output folder is used as the install folder.
        key.SetValue("InstallFolder", AppContext.BaseDirectory);
    }

    /// <summary>
    /// Single throws unless exactly one provider answers to "account".
    /// </summary>
    protected static ISettingsProvider Provider() => new HostServices(new Dictionary<string, string>()).CreateProviders("account").Single();

    /// <summary>
    /// Null when no store has this id; RemovesStore waits on that.
    /// </summary>
    protected JObject Store(string id) =>
        JObject.Parse(File.ReadAllText(StoresFile))["Stores"]!.OfType<JObject>().SingleOrDefault(s => (string?)s["Id"] == id)!;

    /// <summary>Waits for a condition, reading a stores file that SelfService may be halfway through writing as not yet.</summary>
    protected static void WaitFor(Func<bool> condition) =>
        Assert.True(SpinWait.SpinUntil(() =>
        {
            try
            {
                return condition();
            }
            catch (JsonReaderException)
            {
                return false;
            }
        }, TimeSpan.FromSeconds(20)), "timed out");

    /// <summary>The SelfService processes that this test process started.</summary>
    protected static List<Process> StartedSelfServices() => Process.GetProcessesByName("SelfService")
        .Where(p => File.ReadAllText($"/proc/{p.Id}/stat").Split(')')[^1].Split(' ')[2] == Environment.ProcessId.ToString())
        .ToList();

    public void Dispose()
    {
        // Only this process's own SelfService instances are stopped, and each is waited for before
        // the file is deleted.
        foreach (var process in StartedSelfServices())
        {
            process.Kill();
            process.WaitForExit();
        }
        Environment.SetEnvironmentVariable("OBROTRO_SSP_STORES", _oldStores);
        File.Delete(StoresFile);
    }
}

public class SelfServiceStartTests : StoresTestBase
{
    [Fact]
    public void ProviderStartsSelfServiceWhenItIsNotRunningAndRetries()
    {
        // Nothing is running first, so the provider has to start it.
        Assert.Empty(StartedSelfServices());

        SettingResponse response = Provider().GetSetting("account-stores-list");

        Assert.Equal(0, response.Status);
        Assert.Contains("\"Work\"", (string)response.Data!.SettingValue!);
        // Exactly one instance was started, not one per retry.
        Assert.Single(StartedSelfServices());
    }
}

public class AccountManagementTests : StoresTestBase
{
    public AccountManagementTests()
    {
        // until its launcher has become SelfService, Dispose would not find it by name
        Process selfService = Process.Start(Path.Combine(AppContext.BaseDirectory, "SelfServicePlugin", "SelfService.exe"))!;
        // Also waits for the .NET pipe socket in the temp folder, so the provider's first request
        // can connect.
        WaitFor(() => File.ReadAllText($"/proc/{selfService.Id}/comm").Trim() == "SelfService"
                      && File.Exists(Path.Combine(Path.GetTempPath(), "CoreFxPipe_" + Shared.Settings.SettingsIpcConstants.PipeName)));
    }

    [Fact]
    public void ListsStores()
    {
        var stores = JArray.Parse((string)Provider().GetSetting("account-stores-list").Data!.SettingValue!);

        Assert.Equal(new[] { "Work", "Lab" }, stores.Select(s => (string?)s["Name"]));
    }

    [Fact]
    public void EditsStore()
    {
        SettingResponse response = Provider().SetSetting("account-edit-store", JObject.Parse("""{ "Id": "s2", "Name": "Lab 2" }"""));

        Assert.Equal(0, response.Status);
        Assert.Equal("Lab 2", (string?)Store("s2")["Name"]);
    }

    [Fact]
    public void EditStoreResultOtherThanSuccessIsTheErrorCode()
    {
        // "work" clashes with "Work", so names compare without case. The old name stays.
        SettingResponse response = Provider().SetSetting("account-edit-store", """{ "Id": "s2", "Name": "work" }""");

        Assert.Equal(1, response.Status);
        Assert.Equal("DuplicateName", response.Error!.ErrorCode);
        Assert.Equal("Lab", (string?)Store("s2")["Name"]);
    }

    [Fact]
    public void RemovesStore()
    {
        Assert.Equal(0, Provider().SetSetting("account-remove-store", """{ "Id": "s2" }""").Status);

        // The file may change after the response arrives, so it is polled.
        WaitFor(() => Store("s2") == null);
    }

    [Fact]
    public void HidesStoreAndRefreshesTheList()
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        // Synchronized, because the refresh line may be written from another thread. The original
        // writer is restored in finally.
        Console.SetOut(TextWriter.Synchronized(output));
        try
        {
            Assert.Equal(0, Provider().SetSetting("account-enable-store", """{ "Id": "s1", "ShowInMenu": false }""").Status);

            WaitFor(() => output.ToString().Contains("refresh account-stores-list"));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.False((bool)Store("s1")["ShowInMenu"]!);
    }

    [Fact]
    public void ListsSubscribedResourcesOfAStore()
    {
        SettingResponse response = Provider().GetSetting("account-subscribed-resources:s1");

        Assert.Equal("account-subscribed-resources:s1", response.Data!.SettingKey);
        Assert.Equal("Notepad", (string?)JArray.Parse((string)response.Data.SettingValue!).Single()["Name"]);
    }

    [Fact]
    public void HidesAddStoreWhenSelfServiceDoesNotAllowIt()
    {
        SettingResponse response = Provider().GetSetting("account-add-store");

        Assert.Equal(0, response.Status);
        Assert.True(response.Data!.Hidden);
    }

    [Fact]
    public void ResourcesKeyNeedsAStoreId()
    {
        ISettingsProvider provider = Provider();

        // An empty id or a missing colon is not supported.
        Assert.False(provider.SupportsSetting("account-subscribed-resources:"));
        Assert.False(provider.SupportsSetting("account-subscribed-resources"));
        // A blank id is accepted as a key, but the request fails with status 1.
        Assert.Equal(1, provider.GetSetting("account-subscribed-resources: ").Status);
    }

    [Fact]
    public void SelfServiceFailureIsAnErrorResponse()
    {
        SettingResponse response = Provider().GetSetting("account-subscribed-resources:nope");

        Assert.Equal(1, response.Status);
        Assert.Contains("Store 'nope' not found", response.Message);
    }
}
