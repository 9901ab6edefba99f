using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using Program.Tests.TroubleshootSettings;
using Plugin = global::AppPHealthChecker.AppPHealthCheckerPlugin;

namespace Program.Tests.AppPHealthChecker;

/// <summary>The plug-in's checks, run by the troubleshoot provider's runner as the product runs them, on inputs made here.</summary>
public class AppPHealthCheckerTests : RegistryScope
{
    /// <summary>
    /// The device class key whose LowerFilters and UpperFilters the filter checks read.
    /// </summary>
    private const string UsbClassKey = @"SYSTEM\CurrentControlSet\Control\Class\{36fc9e60-c465-11cf-8056-444553540000}";

    public AppPHealthCheckerTests()
    {
        Register("AppPHealthChecker", typeof(Plugin).Assembly.Location);
    }

    private static (string Status, string Details) Run(string test)
    {
        // Each check's result sits under its test name with "status" and "detailsFull".
        JObject result = RunChecker("AppPHealthChecker")[test];
        return ((string)result["status"]!, (string)result["detailsFull"]!);
    }

    [Fact]
    public void ProductInstalled_WhenMsiKnowsARelatedProduct()
    {
        Assert.Equal(("Fail", "AppProtection is not installed"), Run("Is_Product_Installed"));

        // A value named by a product code under the upgrade code is enough; its data stays empty.
        using (RegistryKey codes = Registry.LocalMachine.CreateSubKey(@"Software\Classes\Installer\UpgradeCodes\{06CC0E67-BFD9-4EE0-8BA5-942229955E56}"))
            codes.SetValue("{5B4A3C2D-1E0F-4A9B-8C7D-6E5F4A3B2C1D}", "");
        Assert.Equal(("Pass", "AppProtection is installed"), Run("Is_Product_Installed"));
    }

    [Fact]
    public void SetupApiLog_ReportsTheDriverSectionsThatDidNotSucceed()
    {
        string previous = Environment.CurrentDirectory;
        Directory.CreateDirectory(Path.Combine(Dir, "INF"));
        string log = Path.Combine(Dir, "INF", "setupapi.dev.log");
        try
        {
            // The log path is relative, so the current directory is moved to Dir and restored in
            // finally, as it is process-wide.
            Environment.CurrentDirectory = Dir;
            Assert.Equal(("Fail", "Error: Log file not found at INF/setupapi.dev.log"), Run("Are_Drivers_Installed"));

            // The successful ctxapdriver section and the failing other.inf section are both left
            // out of the details below.
            File.WriteAllLines(log, new[]
            {
                ">>>  [Device Install (DiInstallDriver) - ctxapdriver.inf]",
                ">>>  Section start 2026/01/05 10:00:00.100",
                "     inf: Driver package ctxapdriver installed.",
                "<<<  Section end 2026/01/05 10:00:01.200",
                "<<<  [Exit status: SUCCESS]",
                ">>>  [Device Install (DiInstallDriver) - ctxapinject.inf]",
                ">>>  Section start 2026/01/05 10:05:00.300",
                "!!!  sto: Failed to copy ctxapinject.sys. Error = 0x00000005",
                "     inf: copying files",
                "<<<  [Exit status: FAILURE(0x00000005)]",
                ">>>  [Device Install - other.inf]",
                "!!!  failed",
                "<<<  [Exit status: FAILURE(0x1)]",
            });
            (string status, string details) = Run("Are_Drivers_Installed");

            Assert.Equal("Fail", status);
            // The timestamp comes from the "Section start" line; "!!!" lines and the exit status
            // follow indented, each ending in Environment.NewLine, while the heading ends in "\n".
            Assert.Equal("Errors found in the latest driver install section(s):\n" +
                         "Driver: ctxapinject, Timestamp: 2026/01/05 10:05:00.300, <<<  [Exit status: FAILURE(0x00000005)]" + Environment.NewLine +
                         "  !!!  sto: Failed to copy ctxapinject.sys. Error = 0x00000005" + Environment.NewLine +
                         "  <<<  [Exit status: FAILURE(0x00000005)]" + Environment.NewLine, details);

            // One successful section for the driver passes.
            File.WriteAllLines(log, new[] { ">>>  [Device Install - ctxapinject.inf]", "<<<  [Exit status: SUCCESS]" });
            Assert.Equal(("Pass", "Drivers installed correctly."), Run("Are_Drivers_Installed"));
        }
        finally
        {
            Environment.CurrentDirectory = previous;
        }
    }

    [Fact]
    public void FilterDrivers_OnlyOthersThanTheUsbFilterAreIssues()
    {
        // A multi-string holding only the USB filter passes.
        using (RegistryKey usb = Registry.LocalMachine.CreateSubKey(UsbClassKey))
            usb.SetValue("LowerFilters", new[] { "ctxapusbfilter" });
        Assert.Equal(("Pass", "Lower filter driver is not configured."), Run("Is_Lower_Filter_Driver_Configured"));
        Assert.Equal(("Pass", "Upper filter driver is not configured."), Run("Is_Upper_Filter_Driver_Configured"));

        using (RegistryKey usb = Registry.LocalMachine.CreateSubKey(UsbClassKey))
        {
            // A comma-separated string is read too; Lower lists the other entries after "Found:",
            // Upper names none.
            usb.SetValue("LowerFilters", "ctxapusbfilter,otherfilter");
            usb.SetValue("UpperFilters", new[] { "ctxapusbfilter" });
        }
        Assert.Equal(("Info", "Lower filter driver is configured. Found: otherfilter"), Run("Is_Lower_Filter_Driver_Configured"));
        Assert.Equal(("Info", "Upper filter driver is configured."), Run("Is_Upper_Filter_Driver_Configured"));
    }

    [Fact]
    public void Reboot_RequiredWhenARenamePendsOnAnAppProtectionFile()
    {
        using RegistryKey sessionManager = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\Control\Session Manager");
        // Entries come in pairs, an empty second one meaning delete; only a pending
        // ctxapdriver.sys rename asks for a reboot.
        sessionManager.SetValue("PendingFileRenameOperations", new[] { @"\??\C:\Temp\other.dll", "" });
        Assert.Equal(("Pass", "No reboot required."), Run("AppProtection_Requires_Reboot"));

        sessionManager.SetValue("PendingFileRenameOperations", new[] { @"\??\C:\Windows\System32\drivers\ctxapdriver.sys", "" });
        Assert.Equal(("Info", "Reboot is required due to pending file rename operations for ctxapdriver.sys."), Run("AppProtection_Requires_Reboot"));
    }

    [Fact]
    public void Services_PassOnlyWhenRunning()
    {
        string services = Path.Combine(Dir, "services.txt");
        // OBROTRO_SERVICES names a file of "name status" lines; a service absent from it gives
        // ServiceController's not-found message.
        File.WriteAllLines(services, new[] { "appprotectionsvc Running", "ctxapdriver Stopped" });
        TestSetup.SetEnvironment("OBROTRO_SERVICES", services);
        try
        {
            Assert.Equal(("Pass", "appprotectionsvc is running."), Run("Is_AppPService_Running"));
            Assert.Equal(("Fail", "ctxapdriver is not running."), Run("Is_GalretiaApDriver_Running"));
            Assert.Equal(("Fail", "Error checking ctxapinject status: Service 'ctxapinject' was not found on computer '.'."), Run("Is_GalretiaApInject_Running"));
        }
        finally
        {
            TestSetup.SetEnvironment("OBROTRO_SERVICES", null);
        }
    }

    [Fact]
    public void UnknownTest_IsUnhealthy()
    {
        var result = new Plugin().RunTest("No_Such_Test");

        // An unknown name gives an Error result rather than throwing.
        Assert.Equal(("unknown test: No_Such_Test", "Error"), (result.Message, result.Code.ToString()));
    }
}
