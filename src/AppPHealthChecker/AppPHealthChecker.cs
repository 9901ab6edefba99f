/*
 * Implements IChecker by registering named diagnostic tests in suites, reporting each test's share
 * of the total estimated time, and running a test by name. The constructor builds the suites with
 * ListTestSuites and indexes every test by name, so RunTest(string) can look one up, invoke its
 * delegate, record the outcome in resultCache and map the internal status to a ResultCode.
 * GetTestsInfo empties that cache each time it is called. The checks query the Windows Installer
 * database through P/Invoke, scan the setupapi device log, read service states and inspect values
 * under HKEY_LOCAL_MACHINE, and each one reports its outcome as a result object. Utils supplies a
 * dictionary lookup that tolerates a null dictionary or a missing key.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using Config;
using Microsoft.Win32;

namespace AppPHealthChecker;

// Getting the description of the test.
internal class AppPHealthCheckerTestCase
{
    /// <summary>
    /// Used as the key in the plugin's name lookup, so a name reused by a later test replaces the
    /// earlier one there.
    /// </summary>
    public string Name;
    /// <summary>
    /// Serves only as a weight when GetTestsInfo splits 100 percent across the tests; nothing
    /// enforces it as a limit.
    /// </summary>
    public TimeSpan EstimatedDuration;
    /// <summary>
    /// Called with no arguments each time the test is run by name, so every run queries the system
    /// again.
    /// </summary>
    public Func<AppPHealthCheckerTestResult> Execute;

    public AppPHealthCheckerTestCase(string name, Func<AppPHealthCheckerTestResult> execute, TimeSpan estimatedDuration)
    {
        Name = name;
        Execute = execute;
        EstimatedDuration = estimatedDuration;
    }
}

// Result of a given test.
internal class AppPHealthCheckerTestResult
{
    /// <summary>
    /// Read by StatusToCode when the plugin turns this result into a TestResult.
    /// </summary>
    public AppPHealthCheckerTestStatus Status;
    public string Message;

    /// <summary>
    /// Private, so results are created only through the named factory methods below.
    /// </summary>
    private AppPHealthCheckerTestResult(AppPHealthCheckerTestStatus status, string message)
    {
        Status = status;
        Message = message;
    }

    /// <summary>
    /// Each factory pairs one status with a message; the checks use only these four.
    /// </summary>
    public static AppPHealthCheckerTestResult Blocked(string message)
        => new(AppPHealthCheckerTestStatus.Blocked, message);

    public static AppPHealthCheckerTestResult Passed(string message)
        => new(AppPHealthCheckerTestStatus.Passed, message);

    public static AppPHealthCheckerTestResult PassedWithIssues(string message)
        => new(AppPHealthCheckerTestStatus.PassedWithIssues, message);

    public static AppPHealthCheckerTestResult Failed(string message)
        => new(AppPHealthCheckerTestStatus.Failed, message);

    /// <summary>
    /// Only Passed and Failed map to a definite code; Blocked, PassedWithIssues and NotRun all fall
    /// to Unknown, so a pending reboot or an extra filter driver reaches the caller as Unknown.
    /// </summary>
    public static ResultCode StatusToCode(AppPHealthCheckerTestStatus status)
    {
        switch (status)
        {
            case AppPHealthCheckerTestStatus.Passed: return ResultCode.HealthOk;
            case AppPHealthCheckerTestStatus.Failed: return ResultCode.Unhealthy;
            default: return ResultCode.Unknown;
        }
    }
}

public enum AppPHealthCheckerTestStatus
{
    NotRun, Blocked, Passed, PassedWithIssues, Failed
}

// A suite is just a list of named test cases.
internal class AppPHealthCheckerTestSuite
{
    /// <summary>
    /// Reported as TestInfo.Suite for every test in this suite.
    /// </summary>
    public string Name { get; }
    public IEnumerable<AppPHealthCheckerTestCase> Tests { get; }

    public AppPHealthCheckerTestSuite(string name, params AppPHealthCheckerTestCase[] tests)
    {
        Name = name;
        // Keeps the params array as given, so enumeration follows declaration order, which
        // GetTestsInfo relies on when it adjusts the first entry.
        Tests = tests;
    }
}

public class AppPHealthCheckerPlugin : IChecker
{
    /// <summary>
    /// Device-class key opened read-only under LocalMachine by both the lower and upper filter
    /// checks.
    /// </summary>
    private const string UsbClassRegistryKeyPath = @"SYSTEM\CurrentControlSet\Control\Class\{36fc9e60-c465-11cf-8056-444553540000}";
    /// <summary>
    /// These three names are used both as service names for the running checks and as search text
    /// in the setup log.
    /// </summary>
    private const string GalretiaApUsbFilterDriverName = "ctxapusbfilter";
    private const string GalretiaApDriverName = "ctxapdriver";
    private const string GalretiaApInjectDriverName = "ctxapinject";
    /// <summary>
    /// Assigned once in the constructor and enumerated by GetTestsInfo.
    /// </summary>
    private List<AppPHealthCheckerTestSuite> testSuites;

    /// <summary>
    /// Fills lpProductBuf with the product code at iProductIndex among products sharing the upgrade
    /// code, returning 0 on success or an error code.
    /// </summary>
    [DllImport("msi.dll", CharSet = CharSet.Auto)]
    static extern int MsiEnumRelatedProducts(string lpUpgradeCode, int dwReserved, int iProductIndex, System.Text.StringBuilder lpProductBuf);

    // Get all tests from AppPHealthCheckerTestSuites.
    private Dictionary<string, AppPHealthCheckerTestCase> nameToTestDict = new();
    /// <summary>
    /// Holds the latest result per test name; RunTest overwrites the entry on every run.
    /// </summary>
    private Dictionary<string, AppPHealthCheckerTestResult> resultCache = new();
    public AppPHealthCheckerPlugin()
    {
        // Suites are built once per plugin instance, which also creates the service-check
        // closures.
        testSuites = ListTestSuites();
        foreach (var testSuite in testSuites)
        {
            foreach (var test in testSuite.Tests)
            {
                // The indexer assignment replaces any earlier entry instead of throwing on a
                // duplicate name.
                nameToTestDict[test.Name] = test;
            }
        }
    }
    /// <summary>
    /// The collection expression copies the params array into a new list.
    /// </summary>
    private static List<AppPHealthCheckerTestSuite> TestSuitesList(params AppPHealthCheckerTestSuite[] suites) => [.. suites];

    // Return all test suites.
    private static List<AppPHealthCheckerTestSuite> ListTestSuites()
    {
        // Suite and test order here fixes the order of the list that GetTestsInfo returns.
        List<AppPHealthCheckerTestSuite> testSuites = TestSuitesList(
            new AppPHealthCheckerTestSuite(
                name: "Installation_Status",
                tests: new AppPHealthCheckerTestCase[]
                {
                    new AppPHealthCheckerTestCase (
                        name: "Is_Product_Installed",
                        execute: CheckAppPInstalled,
                        estimatedDuration: TimeSpan.FromMilliseconds(100)
                    ),
                    new AppPHealthCheckerTestCase (
                        name: "Are_Drivers_Installed",
                        execute: ParseSetupApiLog,
                        estimatedDuration: TimeSpan.FromMilliseconds(100)
                    )
                }
            ),
            new AppPHealthCheckerTestSuite(
                name: "Service_Status",
                tests: new AppPHealthCheckerTestCase[]
                {
                    new AppPHealthCheckerTestCase (
                        name: "Is_AppPService_Running",
                        execute: CheckServiceRunningStatus("appprotectionsvc"),
                        estimatedDuration: TimeSpan.FromMilliseconds(100)
                    ),
                    new AppPHealthCheckerTestCase (
                        name: "Is_GalretiaApDriver_Running",
                        execute: CheckServiceRunningStatus(GalretiaApDriverName),
                        estimatedDuration: TimeSpan.FromMilliseconds(100)
                    ),
                    new AppPHealthCheckerTestCase (
                        name: "Is_GalretiaApInject_Running",
                        execute: CheckServiceRunningStatus(GalretiaApInjectDriverName),
                        estimatedDuration: TimeSpan.FromMilliseconds(100)
                    ),
                    new AppPHealthCheckerTestCase (
                        name: "Is_UsbFilter_Running",
                        execute: CheckServiceRunningStatus(GalretiaApUsbFilterDriverName),
                        estimatedDuration: TimeSpan.FromMilliseconds(100)
                    )
                }
            ),
            new AppPHealthCheckerTestSuite(
                name: "System_Status",
                tests: new AppPHealthCheckerTestCase[]
                {
                    new AppPHealthCheckerTestCase (
                        name: "AppProtection_Requires_Reboot",
                        execute: CheckSystemRequiresReboot,
                        estimatedDuration: TimeSpan.FromMilliseconds(100)
                    ),
                    new AppPHealthCheckerTestCase (
                        name: "Is_Lower_Filter_Driver_Configured",
                        execute: CheckLowerFilterDriver,
                        estimatedDuration: TimeSpan.FromMilliseconds(100)
                    ),
                    new AppPHealthCheckerTestCase (
                        name: "Is_Upper_Filter_Driver_Configured",
                        execute: CheckUpperFilterDriver,
                        estimatedDuration: TimeSpan.FromMilliseconds(100)
                    )
                }
            )
        );
        // The suites are copied into a fresh list, which becomes the value the constructor stores.
        List<AppPHealthCheckerTestSuite> allTestSuites = new();
        allTestSuites.AddRange(testSuites);
        return allTestSuites;
    }

    public List<TestInfo> GetTestsInfo()
    {
        resultCache.Clear();
        // The sum of all estimated durations is the denominator for every percentage below.
        var totalDuration = TimeSpan.Zero;
        foreach (var testSuite in testSuites)
        {
            foreach (var test in testSuite.Tests)
            {
                totalDuration += test.EstimatedDuration;
            }
        }
        var allTests = new List<TestInfo>();
        foreach (var testSuite in testSuites)
        {
            foreach (var test in testSuite.Tests)
            {
                TestInfo ti = new TestInfo();
                ti.Name = test.Name;
                ti.Suite = testSuite.Name;
                // The int cast truncates: nine tests of 100 ms give 900 ms in total and
                // 100*100/900 = 11.1, so each gets 11 and the sum is only 99.
                ti.PercentOfTotalTime = (int)(test.EstimatedDuration.TotalMilliseconds * 100 / totalDuration.TotalMilliseconds);
                allTests.Add(ti);
            }
        }
        if (allTests.Count > 0)
        {
            int sum = 0;
            foreach (var ti in allTests)
            {
                sum += ti.PercentOfTotalTime;
            }
            int temp = allTests[0].PercentOfTotalTime;
            // Puts the truncation remainder on the first test so the shares add up to 100: with
            // nine entries of 11, sum 99, the first becomes 100 - 99 + 11 = 12.
            allTests[0].PercentOfTotalTime = 100 - sum + temp;
        }
        return allTests;
    }

    public TestResult RunTest(string testName)
    {
        // Returns null when the name is not registered.
        var test = Utils.GetValueOrDefault(nameToTestDict, testName);
        if (test == null)
        {
            // An unknown name is reported as Unhealthy rather than Unknown.
            return new TestResult
            {
                Message = string.Format("unknown test: {0}", testName),
                Code = ResultCode.Unhealthy
            };
        }

        // Overload resolution picks the private overload, which also records the outcome in
        // resultCache.
        var result = RunTest(test);
        return new TestResult
        {
            Code = AppPHealthCheckerTestResult.StatusToCode(result.Status),
            Message = result.Message
        };
    }

    private AppPHealthCheckerTestResult RunTest(AppPHealthCheckerTestCase test)
    {
        // An exception from the delegate is not caught here and reaches the caller of RunTest.
        var result = test.Execute();
        resultCache[test.Name] = result;
        return result;
    }

    private static AppPHealthCheckerTestResult CheckAppPInstalled()
    {
        string upgradeCode = "{06cc0e67-bfd9-4ee0-8ba5-942229955e56}";
        int productIndex = 0;
        // A product code is a braced GUID of 38 characters, so 39 leaves room for the terminating
        // null.
        System.Text.StringBuilder productCode = new StringBuilder(39);

        while (true)
        {
            // Each call asks for one related product; the loop raises the index until the API
            // reports there are no more.
            int res = MsiEnumRelatedProducts(upgradeCode, 0, productIndex, productCode);

            if (res == 259) // ERROR_NO_MORE_ITEMS
                break;

            if (res != 0)
                return AppPHealthCheckerTestResult.Failed($"Error querying MSI database. Error code: {res}");

            // The first index that yields a non-empty product code is enough to pass.
            if (!string.IsNullOrEmpty(productCode.ToString()))
                return AppPHealthCheckerTestResult.Passed("AppProtection is installed");

            productIndex++;
        }

        return AppPHealthCheckerTestResult.Failed("AppProtection is not installed");
    }

    private static AppPHealthCheckerTestResult ParseSetupApiLog()
    {
        // Resolves to the INF folder under the Windows directory.
        string logPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Windows), "INF", "setupapi.dev.log");

        List<string> driverNames = new List<string>
        {
            GalretiaApDriverName,
            GalretiaApInjectDriverName,
            GalretiaApUsbFilterDriverName
        };

        // Keys ignore case, and a later matching section replaces an earlier one, so each driver
        // ends up with the last matching section in the file.
        Dictionary<string, List<string>> foundSections = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        // Null while the reader is outside a section; lines read then are discarded.
        List<string>? currentSection = null;

        try
        {
            using (StreamReader reader = new StreamReader(logPath, Encoding.UTF8, true))
            {
                string? line;
                while ((line = reader.ReadLine()) != null)
                {
                    string trimmedLine = line.Trim();

                    // A header is a ">>>" line containing '['; a new header discards any section
                    // that was never closed.
                    if (trimmedLine.StartsWith(">>>", StringComparison.Ordinal) && trimmedLine.Contains('['))
                        currentSection = new List<string> { trimmedLine };
                    else if (currentSection != null)
                    {
                        // Lines are stored trimmed, so the "!!!" and "<<<" prefix tests later work
                        // despite indentation.
                        currentSection.Add(trimmedLine);

                        // A section ends on a "<<<" line mentioning "Exit status"; only then is it
                        // matched against the driver names, so an unterminated section at the end
                        // of the file is ignored.
                        if (trimmedLine.StartsWith("<<<", StringComparison.Ordinal) &&
                            trimmedLine.IndexOf("Exit status", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            foreach (var driver in driverNames)
                            {
                                // A driver matches if its name appears in any line of the section,
                                // and one section may be stored for several drivers.
                                if (currentSection.Any(l => l.IndexOf(driver, StringComparison.OrdinalIgnoreCase) >= 0))
                                    foundSections[driver] = currentSection;
                            }
                            // Lines between this closing line and the next header are dropped.
                            currentSection = null; // Reset after processing
                        }
                    }
                }
            }
        }
        catch (FileNotFoundException)
        {
            // Placed before the general catch so a missing log gets its own message.
            return AppPHealthCheckerTestResult.Failed("Error: Log file not found at " + logPath);
        }
        catch (Exception ex)
        {
            return AppPHealthCheckerTestResult.Failed("An error occurred while reading the log file: " + ex.Message);
        }

        StringBuilder errorIssues = new();

        foreach (var driverName in driverNames)
        {
            // A driver with no section in the log is skipped, so absence from the log does not
            // make the test fail.
            if (!foundSections.TryGetValue(driverName, out var sectionLines))
                continue;

            // A stored section always contains its closing "Exit status" line, so the last such
            // line is that exit line.
            string exitLine = sectionLines.LastOrDefault(l => l.IndexOf("Exit status", StringComparison.OrdinalIgnoreCase) >= 0) ?? string.Empty;
            bool hasSuccessStatus = exitLine.IndexOf("SUCCESS", StringComparison.OrdinalIgnoreCase) >= 0;

            if (!hasSuccessStatus)
            {
                // Collects "!!!" lines and any line with error, fail, failed, cmerr or spapi_error
                // in any case, to show under the driver's entry.
                var criticalErrors = sectionLines.Where(l => l.StartsWith("!!!", StringComparison.Ordinal) || Regex.IsMatch(l, @"(error|fail(ed)?|cmerr|spapi_error)", RegexOptions.IgnoreCase)).ToList();
                // Only computed for failing sections, where it labels the report entry.
                string timestamp = ExtractSectionTimestamp(sectionLines);

                errorIssues.AppendLine($"Driver: {driverName}, Timestamp: {timestamp}, {exitLine.Trim()}");
                foreach (var errorLine in criticalErrors)
                {
                    errorIssues.AppendLine($"  {errorLine}");
                }
            }
        }

        // Fails if any driver's latest section lacks SUCCESS in its exit line; otherwise,
        // including when no driver was found, it passes.
        return errorIssues.Length > 0? 
            AppPHealthCheckerTestResult.Failed("Errors found in the latest driver install section(s):\n" + errorIssues.ToString()):
            AppPHealthCheckerTestResult.Passed("Drivers installed correctly.");
    }

    private static string ExtractSectionTimestamp(List<string> section)
    {
        // Takes the first line containing "Section start"; returns "N/A" if no line has it.
        string startLine = section.FirstOrDefault(l => l.IndexOf("Section start", StringComparison.OrdinalIgnoreCase) >= 0);
        if (string.IsNullOrEmpty(startLine)) return "N/A";

        int startIndex = startLine.IndexOf("Section start", StringComparison.OrdinalIgnoreCase);
        // Returns the text after the phrase, trimmed: a line "Section start X" yields "X".
        return startLine.Substring(startIndex + "Section start".Length).Trim();
    }

    /// <summary>
    /// The returned closure captures serviceName, so each test checks its own service when
    /// executed.
    /// </summary>
    private static Func<AppPHealthCheckerTestResult> CheckServiceRunningStatus(string serviceName)
    {
        return () =>
        {
            try
            {
                // Using 'using' ensures the ServiceController handle is properly released
                using (ServiceController service = new ServiceController(serviceName))
                {
                    // Only Running passes; Stopped, Paused and any pending state fail.
                    if (service.Status == ServiceControllerStatus.Running)
                        return AppPHealthCheckerTestResult.Passed(serviceName + " is running.");
                    else
                        return AppPHealthCheckerTestResult.Failed(serviceName + " is not running.");
                }
            }
            catch (Exception ex)
            {
                // In case the service doesn't exist or there's a permission issue
                return AppPHealthCheckerTestResult.Failed("Error checking " + serviceName + " status: " + ex.Message);
            }
        };
    }

    /// <summary>
    /// Checks if a pending file rename operation involves specific critical AppProtection
    /// driver/client files, indicating a reboot is required for changes to take effect.
    /// </summary>
    private static AppPHealthCheckerTestResult CheckSystemRequiresReboot()
    {
        // Each name is matched as a case-insensitive substring of the pending operations.
        string[] criticalFiles = {
            "ctxapclient32.dll",
            "ctxapclient64.dll",
            "ctxapdriver.sys",
            "ctxapinject.sys",
            "ctxapusbfilter.sys"
        };

        string sessionManagerRegistryPath = @"SYSTEM\CurrentControlSet\Control\Session Manager";

        try
        {
            using (RegistryKey sessionManagerKey = Registry.LocalMachine.OpenSubKey(sessionManagerRegistryPath))
            {
                if (sessionManagerKey != null)
                {
                    // The value holds the source and target paths of renames the system will
                    // perform at the next boot.
                    object fileRenameOpObj = sessionManagerKey.GetValue("PendingFileRenameOperations");

                    if (fileRenameOpObj != null)
                    {
                        // A multi-string value arrives as string[] and is joined so one substring
                        // search covers every entry.
                        string pendingOperations = fileRenameOpObj is string[] operations
                            ? string.Join("\n", operations)
                            : fileRenameOpObj.ToString()!;

                        foreach (string fileName in criticalFiles)
                        {
                            // The first critical file found ends the scan with Blocked, which
                            // StatusToCode reports as Unknown.
                            if (pendingOperations.Contains(fileName, StringComparison.OrdinalIgnoreCase))
                            {
                                return AppPHealthCheckerTestResult.Blocked("Reboot is required due to pending file rename operations for " + fileName + ".");
                            }
                        }
                    }
                }
            }
            // Also reached when the key or the value is absent, or when none of the files appear.
            return AppPHealthCheckerTestResult.Passed("No reboot required.");

        }
        catch (Exception ex)
        {
            return AppPHealthCheckerTestResult.Failed("Error checking reboot status: " + ex.Message);
        }
    }

    /// <summary>
    /// Checks for any configured lower filter driver under the USB class.
    /// </summary>
    private static AppPHealthCheckerTestResult CheckLowerFilterDriver()
    {
        string lowerFiltersValue = "LowerFilters";
        try
        {
            using (RegistryKey usbClassKey = Registry.LocalMachine.OpenSubKey(UsbClassRegistryKeyPath))
            {
                if (usbClassKey != null)
                {
                    // The type pattern binds only a non-null value, so a missing LowerFilters
                    // value falls through to Passed.
                    if (usbClassKey.GetValue(lowerFiltersValue) is object lowerFiltersObj)
                    {
                        // A multi-string is used as is, a plain string is split on commas with
                        // empty parts dropped, and any other type yields no filters.
                        var lowerFilters = lowerFiltersObj switch
                        {
                            string[] arr => arr,
                            string s => s.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                            _ => Array.Empty<string>()
                        };

                        foreach (var filter in lowerFilters)
                        {
                            // The entry equal to the USB filter constant, after trimming and
                            // lowercasing, is ignored; any other non-empty entry returns
                            // PassedWithIssues naming it, so a list holding only that constant
                            // passes.
                            if (!string.IsNullOrEmpty(filter) && filter.Trim().ToLowerInvariant() != GalretiaApUsbFilterDriverName)
                            {
                                return AppPHealthCheckerTestResult.PassedWithIssues("Lower filter driver is configured. Found: " + filter);
                            }
                        }
                    }
                }
                // Also returned when the class key does not exist.
                return AppPHealthCheckerTestResult.Passed("Lower filter driver is not configured.");
            }
        }
        catch (Exception ex)
        {
            return AppPHealthCheckerTestResult.Failed("Error checking lower filter driver: " + ex.Message);
        }
    }

    /// <summary>
    /// Checks for any configured upper filter driver under the USB class.
    /// </summary>
    private static AppPHealthCheckerTestResult CheckUpperFilterDriver()
    {
        string upperFiltersValue = "UpperFilters";
        try
        {
            using (RegistryKey usbClassKey = Registry.LocalMachine.OpenSubKey(UsbClassRegistryKeyPath))
            {
                if (usbClassKey != null)
                {
                    object upperFiltersObj = usbClassKey.GetValue(upperFiltersValue);
                    // Unlike the lower-filter check, any UpperFilters value counts, whatever it
                    // contains.
                    if (upperFiltersObj != null)
                    {
                        return AppPHealthCheckerTestResult.PassedWithIssues("Upper filter driver is configured.");
                    }
                }
                    
                // Returned when the key or the value is missing.
                return AppPHealthCheckerTestResult.Passed("Upper filter driver is not configured.");
            }
        }
        catch (Exception ex)
        {
            return AppPHealthCheckerTestResult.Failed("Error checking upper filter driver: " + ex.Message);
        }
    }
}
    
#pragma warning disable CA1861
public static class Utils
{
    /// <summary>
    /// Yields default(TValue) both for a null dictionary and for a missing key, which is null for
    /// the reference types the plugin stores.
    /// </summary>
    public static TValue? GetValueOrDefault<TKey, TValue>(Dictionary<TKey, TValue>? dict, TKey key) where TKey : notnull
    {
        if (dict == null)
        {
            return default(TValue);
        }

        return dict.TryGetValue(key, out var value) ? value : default(TValue);
    }
}
#pragma warning restore CA1861
