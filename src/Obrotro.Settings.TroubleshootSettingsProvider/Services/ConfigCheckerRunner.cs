/*
 * Discovers configuration-checker plugins registered as value names under two HKLM keys, one for
 * .NET assemblies and one for native DLLs, where each value holds a DLL path, and runs their
 * tests. RunCheckers takes a list of checker names and passes the same list first to the managed
 * pass, which loads assemblies by reflection, then to the unmanaged pass, which binds exported
 * functions through NativeMethods. Both passes send every result through Report, which notifies an
 * optional IProgress and appends the result to one shared list. RunCheckersAsJson filters that
 * list into CheckerResultDto JSON, BuildReportText renders it as text, and SaveReport writes that
 * text to disk.
 */
using Obrotro.Settings.TroubleshootSettingsProvider.Logging;
using Obrotro.Settings.TroubleshootSettingsProvider.Models;
using Config;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text;

namespace Obrotro.Settings.TroubleshootSettingsProvider.Services;

[SupportedOSPlatform("windows")]
public class ConfigCheckerRunner
{
    /// <summary>
    /// Character cap that TruncateForUi applies to the short Details field; a 250-character message
    /// becomes its first 200 characters plus "...", 203 in all, while DetailsFull keeps the whole
    /// text.
    /// </summary>
    public const int MaxUiDetailsLength = 200;
    /// <summary>
    /// Each registry value name under this HKLM key is a checker name, and its value is the path of
    /// a .NET assembly that RunManagedCheckers loads.
    /// </summary>
    private const string ManagedPluginsKey = @"Software\Obrotro\Receiver\ConfigCheckPlugins\Managed";
    /// <summary>
    /// Read only by ConfigCheckersPresent, for its DisableConfigChecker value.
    /// </summary>
    private const string PolicyKey = @"Software\Policies\Obrotro";
    /// <summary>
    /// Same layout as the managed key, but the paths point to native DLLs that RunUnmanagedCheckers
    /// loads with LoadLibrary.
    /// </summary>
    private const string UnmanagedPluginsKey = @"Software\Obrotro\Receiver\ConfigCheckPlugins\Unmanaged";

    /// <summary>
    /// The five delegates below mirror the native plugin exports, all bound with the cdecl
    /// convention and looked up by export name in RunUnmanagedCheckers; this one returns a test's
    /// error category after it has run, and 1 is treated as failure.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int GetErrorType(int testNum);

    /// <summary>
    /// Returns how many tests the native plugin offers; the test loop runs indexes 0 to count-1.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int GetNumberOfTests();

    /// <summary>
    /// Returns a Unicode string about a test; as RunUnmanagedCheckers reads it, infoReqd 0 gives
    /// the suite, 1 the name, 2 a percentage as text and 3 the result message.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Unicode)]
    private delegate string GetTestInfo(int testNum, int infoReqd);

    /// <summary>
    /// Optional setup export, called before the test count is read.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate void InitializeTests();

    /// <summary>
    /// Runs the test at the given index; its return value is ignored, and the outcome is read
    /// afterwards through GetErrorType and GetTestInfo.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    private delegate int RunTest(int testNum);

    /// <summary>All checker names found in registry, excluding <paramref name="excludedNames"/>.</summary>
    public IEnumerable<string> EnumerateCheckers(IEnumerable<string> excludedNames = null)
    {
        // Case-insensitive set, so excluded names match registry value names whatever their
        // casing; a null argument means nothing is excluded.
        var excluded = new HashSet<string>(
            excludedNames ?? Enumerable.Empty<string>(),
            StringComparer.OrdinalIgnoreCase);

        var names = new List<string>();

        // Opened read-only; a missing key yields null and is skipped instead of failing.
        using (RegistryKey managedKey = Registry.LocalMachine.OpenSubKey(ManagedPluginsKey, false))
        {
            if (managedKey != null)
            {
                // Only value names are collected here; unlike ConfigCheckersPresent, this method
                // does not check whether each path exists on disk.
                foreach (string name in managedKey.GetValueNames())
                    if (!excluded.Contains(name))
                        names.Add(name);
            }
        }

        // Unmanaged names are appended after the managed ones, so a name registered under both
        // keys appears twice.
        using (RegistryKey unmanagedKey = Registry.LocalMachine.OpenSubKey(UnmanagedPluginsKey, false))
        {
            if (unmanagedKey != null)
            {
                foreach (string name in unmanagedKey.GetValueNames())
                    if (!excluded.Contains(name))
                        names.Add(name);
            }
        }

        return names;
    }

    /// <summary>Returns true if the DisableConfigChecker policy is absent and at least one checker DLL is on disk.</summary>
    public bool ConfigCheckersPresent()
    {
        // The policy is checked first, so a disable flag wins even when plugin DLLs are installed.
        using (RegistryKey policyKey = Registry.LocalMachine.OpenSubKey(PolicyKey, false))
        {
            if (policyKey != null)
            {
                // The value defaults to "0" when absent, and a non-numeric value fails TryParse
                // and leaves 0, so only a value parsing to 1 disables checking.
                _ = int.TryParse(policyKey.GetValue("DisableConfigChecker", "0").ToString(), out int disableConfigChecker);
                if (disableConfigChecker == 1)
                    return false;
            }
        }

        // Returns on the first registered path that exists as a file, checking managed entries
        // before unmanaged ones.
        foreach (string keyPath in new[] { ManagedPluginsKey, UnmanagedPluginsKey })
        {
            using (RegistryKey subKey = Registry.LocalMachine.OpenSubKey(keyPath, false))
            {
                if (subKey == null) continue;
                foreach (string plugin in subKey.GetValueNames())
                {
                    object rawValue = subKey.GetValue(plugin);
                    // A null value gives File.Exists(null), which returns false, so entries
                    // without a usable path are skipped.
                    if (File.Exists(rawValue?.ToString()))
                        return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Runs config checkers and reports progress via <paramref name="progress"/>.
    /// </summary>
    public IReadOnlyList<CheckerTestResult> RunCheckers(IEnumerable<string> checkerNames, IProgress<CheckerTestResult> progress = null)
    {
        // Shared accumulator that both passes fill through Report.
        var all = new List<CheckerTestResult>();
        // The names are materialised once so both passes can enumerate them; null becomes an empty
        // list, which makes both passes return at once.
        IList<string> names = (checkerNames != null) ? checkerNames.ToList() : new List<string>();

        // Managed results always come before unmanaged ones in the returned list. Each name is
        // tried against both keys, and a name registered in only one finds no value in the other
        // and is skipped there.
        RunManagedCheckers(names, progress, all);
        RunUnmanagedCheckers(names, progress, all);

        return all;
    }

    /// <summary>
    /// Runs config checkers and returns results as a JSON array where each element is
    /// a <see cref="CheckerResultDto"/> with display-ready fields (status, suite, test,
    /// truncated details).
    /// </summary>
    public static string RunCheckersAsJson(IEnumerable<string> checkerNames)
    {
        IList<string> names = (checkerNames != null) ? checkerNames.ToList() : new List<string>();
        Logger.Instance?.Debug($"RunCheckersAsJson: {names.Count} checker(s): [{string.Join(", ", names)}]");
        var runner = new ConfigCheckerRunner();
        // No progress reporter is passed here, so the results are only gathered into the list.
        IReadOnlyList<CheckerTestResult> all = runner.RunCheckers(names);
        // Drops entries whose Suite and Test are both empty, which removes the "Running ..." start
        // markers that Report adds with empty suite and test; the catch-all error entries keep
        // their suite and test and pass the filter.
        List<CheckerResultDto> results = all
            .Where(r => !string.IsNullOrEmpty(r.Suite) || !string.IsNullOrEmpty(r.Test))
            .Select(r => r.ToDto()).ToList();
        Logger.Instance?.Debug($"RunCheckersAsJson: {all.Count} raw result(s), {results.Count} after filtering");
        // Serialised under the JsonProperty names of CheckerResultDto, the same shape that
        // BuildReportText(string) reads back.
        return JsonConvert.SerializeObject(results);
    }

    /// <summary>
    /// Truncates <paramref name="details"/> to <see cref="MaxUiDetailsLength"/> characters.
    /// Strings already at or below the limit are returned unchanged.
    /// </summary>
    public static string TruncateForUi(string details)
    {
        // Null or empty input is returned as is, and the ellipsis is added only when text is
        // actually cut.
        if (string.IsNullOrEmpty(details) || details.Length <= MaxUiDetailsLength)
            return details;

        return details.Substring(0, MaxUiDetailsLength) + "...";
    }

    /// <summary>
    /// Builds a human-readable report text from a set of <see cref="CheckerResultDto"/> items.
    /// </summary>
    public static string BuildReportText(IEnumerable<CheckerResultDto> results)
    {
        StringBuilder sb = new StringBuilder();
        // The header is written even when results is empty, so an empty run still yields a
        // one-line report.
        sb.Append("----------- Obrotro Workspace Config Check Results  --------- \r\n");

        foreach (CheckerResultDto result in results)
        {
            // Each field that has a value is wrapped in brackets on one line, and empty fields are
            // left out; for example, provider "A", no suite and test "T" give "[A][T]" followed by
            // the details.
            if (!string.IsNullOrEmpty(result.Provider))
                sb.Append($"[{result.Provider}]");
            if (!string.IsNullOrEmpty(result.Suite))
                sb.Append($"[{result.Suite}]");
            if (!string.IsNullOrEmpty(result.Test))
                sb.Append($"[{result.Test}]");

            // Prefer the full (non-truncated) details for the report.
            string detailsToWrite = !string.IsNullOrEmpty(result.DetailsFull)
                ? result.DetailsFull
                : result.Details;

            if (!string.IsNullOrEmpty(detailsToWrite))
                sb.Append($"[{detailsToWrite}]");

            // A blank line separates entries, and CRLF line endings are used throughout.
            sb.Append("\r\n\r\n");
        }

        return sb.ToString();
    }

    /// <summary>
    /// Builds a human-readable report from a JSON string of <see cref="CheckerResultDto"/> items
    /// (as returned by <see cref="RunCheckersAsJson"/>).
    /// </summary>
    public static string BuildReportText(string json)
    {
        // The JSON text "null" deserialises to null, so it maps to an empty list and produces a
        // header-only report; malformed JSON makes JsonConvert throw.
        var results = JsonConvert.DeserializeObject<List<CheckerResultDto>>(json) ?? new List<CheckerResultDto>();
        return BuildReportText(results);
    }

    /// <summary>Saves the supplied report text to <paramref name="filePath"/>.</summary>
    public static void SaveReport(string reportContent, string filePath)
    {
        // Overwrites any existing file, and file-system exceptions propagate to the caller.
        File.WriteAllText(filePath, reportContent);
    }

    /// <summary>
    /// Runs each requested name that has a value under the managed key, one assembly at a time; a
    /// failure inside one checker becomes an error result, so the loop moves on to the next name.
    /// </summary>
    private static void RunManagedCheckers(IList<string> names, IProgress<CheckerTestResult> progress, List<CheckerTestResult> all)
    {
        using (RegistryKey managedKey = Registry.LocalMachine.OpenSubKey(ManagedPluginsKey, false))
        {
            // Returns before any loading when the key is missing or no names were requested.
            if (managedKey == null || names.Count == 0)
            {
                Logger.Instance?.Debug($"RunManagedCheckers: registry key '{ManagedPluginsKey}' {(managedKey == null ? "not found" : "found")}, names={names.Count} — skipping");
                return;
            }

            foreach (string checker in names)
            {
                object rawValue = managedKey.GetValue(checker);
                string dllPath = rawValue?.ToString();
                // Names absent from this key, or whose file is missing, are skipped with only a
                // debug log; names registered under the unmanaged key take this path.
                if (string.IsNullOrEmpty(dllPath) || !File.Exists(dllPath))
                {
                    Logger.Instance?.Debug($"RunManagedCheckers: '{checker}' — DLL not found at '{dllPath}', skipping");
                    continue;
                }

                // Start marker with empty suite and test at 0 percent; progress listeners receive
                // it, but the RunCheckersAsJson filter drops it.
                Report(progress, all, checker, "", "", "Running " + Path.GetFileName(dllPath), ResultCode.Info, 0);

                try
                {
                    Assembly asm = Assembly.LoadFrom(dllPath);
                    Type[] types;
                    try
                    {
                        types = asm.GetTypes();
                    }
                    catch (ReflectionTypeLoadException rtle)
                    {
                        // Some types in the assembly could not be loaded (missing optional
                        // dependencies, etc.). Use only the types that did load successfully.
                        Logger.Instance?.Warning($"RunManagedCheckers: partial type load for '{checker}': {string.Join("; ", rtle.LoaderExceptions?.Select(e => e?.Message) ?? Array.Empty<string>())}");
                        // Types holds null for each type that failed to load, so only the non-null
                        // entries are kept.
                        types = rtle.Types.Where(t => t != null).ToArray();
                    }

                    Type checkerType = null;
                    object instance = null;
                    foreach (Type type in types)
                    {
                        // The interface is matched by its simple name only, so an IChecker
                        // interface from any namespace qualifies; the first matching class wins
                        // and is created through its public parameterless constructor.
                        if (type.GetInterface("IChecker") != null && type.IsClass)
                        {
                            checkerType = type;
                            instance = Activator.CreateInstance(type);
                            break;
                        }
                    }

                    if (instance == null)
                    {
                        Logger.Instance?.Warning($"RunManagedCheckers: '{checker}' — no IChecker implementation found, skipping");
                        continue;
                    }

                    // Both methods are looked up by name on the concrete type; if either is
                    // missing, the checker is skipped with only a log entry and no result.
                    MethodInfo getInfo = checkerType.GetMethod("GetTestsInfo");
                    MethodInfo runTest = checkerType.GetMethod("RunTest");

                    if (getInfo == null || runTest == null)
                    {
                        Logger.Instance?.Error($"RunManagedCheckers: '{checker}' — GetTestsInfo/RunTest methods not found on {checkerType.FullName}");
                        continue;
                    }

                    // GetTestsInfo is invoked with no arguments, and a return value that is not
                    // IEnumerable becomes null through the as cast.
                    var tests = getInfo.Invoke(instance, null) as System.Collections.IEnumerable;

                    if (tests == null)
                    {
                        Logger.Instance?.Warning($"RunManagedCheckers: '{checker}' — GetTestsInfo returned null or non-enumerable");
                        continue;
                    }

                    // runningPct adds up each test's PercentOfTotalTime, so progress rises
                    // cumulatively; for example, tests worth 30 and 70 report 30 and then 100.
                    int testCount = 0;
                    int runningPct = 0;
                    foreach (object testInfo in tests)
                    {
                        if (testInfo == null) continue;
                        testCount++;

                        Type infoType = testInfo.GetType();
                        // Test-info and result objects are read through their public fields by
                        // reflection, trying the PascalCase name first and then the camelCase one;
                        // properties are not read.
                        FieldInfo nameField = infoType.GetField("Name") ?? infoType.GetField("name");
                        string testName = nameField?.GetValue(testInfo)?.ToString();
                        FieldInfo suiteField = infoType.GetField("Suite") ?? infoType.GetField("suite");
                        string suiteName = suiteField?.GetValue(testInfo)?.ToString() ?? "";

                        int pctOfTotal = 0;
                        var pctField = infoType.GetField("PercentOfTotalTime") ?? infoType.GetField("percentOfTotalTime");
                        // Only a boxed int is accepted; a value of any other type leaves the
                        // test's share at 0.
                        if (pctField?.GetValue(testInfo) is int pctVal)
                            pctOfTotal = pctVal;

                        try
                        {
                            // RunTest receives the test name, which is null when no name field
                            // exists; a null result is skipped without being reported and without
                            // adding to runningPct.
                            object testResult = runTest.Invoke(instance, new object[] { testName });
                            if (testResult == null)
                                continue;

                            Type resultType = testResult.GetType();
                            FieldInfo msgField = resultType.GetField("Message") ?? resultType.GetField("message");
                            string message = msgField?.GetValue(testResult)?.ToString() ?? "";
                            FieldInfo codeField = resultType.GetField("Code") ?? resultType.GetField("code");
                            object rawCode = codeField?.GetValue(testResult);
                            ResultCode code = ResultCode.Info;
                            // The code is matched through its ToString text against ResultCode, so
                            // a plugin enum maps over when its member name or numeric text parses;
                            // otherwise the result stays Info.
                            if (rawCode != null && Enum.TryParse<ResultCode>(rawCode.ToString(), out ResultCode parsedCode))
                                code = parsedCode;

                            runningPct += pctOfTotal;
                            Report(progress, all, checker, suiteName, testName, message, code, runningPct);
                        }
                        catch (Exception exTest)
                        {
                            // Reflection wraps plugin exceptions in TargetInvocationException, and
                            // unwrapping it reports the plugin's own message; the failed test
                            // still counts toward progress.
                            Exception realEx = (exTest is TargetInvocationException tie && tie.InnerException != null)
                                ? tie.InnerException : exTest;
                            Logger.Instance?.Error($"RunManagedCheckers: '{checker}' test '{testName}' threw: {realEx.GetType().Name}: {realEx.Message}");
                            runningPct += pctOfTotal;
                            Report(progress, all, checker, suiteName, testName, realEx.Message, ResultCode.Error, runningPct);
                        }
                    }
                    Logger.Instance?.Debug($"RunManagedCheckers: '{checker}' completed — {testCount} test(s) executed");
                }
                catch (Exception ex)
                {
                    // Catches failures outside a single test, such as load errors, constructor
                    // exceptions or a throwing GetTestsInfo, and reports one error entry at 100
                    // percent for the whole checker, using the same suite and test defaults that
                    // CheckerResultDto applies.
                    Exception realEx = (ex is TargetInvocationException tie && tie.InnerException != null)
                        ? tie.InnerException : ex;
                    Logger.Instance?.Error($"ConfigCheckerRunner: managed checker '{checker}' threw: {realEx.GetType().Name}: {realEx.Message}");
                    Report(progress, all, checker, "Configuration Tests", checker + " Validation", realEx.Message, ResultCode.Error, 100);
                }
            }
        }
    }

    /// <summary>
    /// Native counterpart of RunManagedCheckers, with the same name lookup and skip rules, except
    /// that skips are not logged and the library is freed after each checker.
    /// </summary>
    private static void RunUnmanagedCheckers(IList<string> names, IProgress<CheckerTestResult> progress, List<CheckerTestResult> all)
    {
        using (RegistryKey unmanagedKey = Registry.LocalMachine.OpenSubKey(UnmanagedPluginsKey, false))
        {
            if (unmanagedKey == null || names.Count == 0)
                return;

            foreach (string checker in names)
            {
                object rawValue = unmanagedKey.GetValue(checker);
                string dllPath = rawValue?.ToString();
                if (string.IsNullOrEmpty(dllPath) || !File.Exists(dllPath))
                    continue;

                Report(progress, all, checker, "", "", "Running " + Path.GetFileName(dllPath), ResultCode.Info, 0);

                // A zero handle means the load failed, and the checker is skipped without any
                // error result.
                IntPtr hLib = NativeMethods.LoadLibrary(dllPath);
                if (hLib == IntPtr.Zero)
                    continue;

                try
                {
                    // InitializeTests and GetNumberOfTests are optional; without the count export,
                    // testCount stays 0 and no test runs.
                    IntPtr procInit = NativeMethods.GetProcAddress(hLib, "InitializeTests");
                    if (procInit != IntPtr.Zero)
                    {
                        var initTests = (InitializeTests)Marshal.GetDelegateForFunctionPointer(procInit, typeof(InitializeTests));
                        initTests();
                    }

                    int testCount = 0;
                    IntPtr procCount = NativeMethods.GetProcAddress(hLib, "GetNumberOfTests");
                    if (procCount != IntPtr.Zero)
                    {
                        var getCount = (GetNumberOfTests)Marshal.GetDelegateForFunctionPointer(procCount, typeof(GetNumberOfTests));
                        testCount = getCount();
                    }

                    // The remaining three exports are bound without a null check, and a zero
                    // address makes GetDelegateForFunctionPointer throw, which the catch turns
                    // into an error result.
                    IntPtr procGetInfo = NativeMethods.GetProcAddress(hLib, "GetTestInfo");
                    IntPtr procRun = NativeMethods.GetProcAddress(hLib, "RunTest");
                    IntPtr procErrType = NativeMethods.GetProcAddress(hLib, "GetErrorType");

                    GetTestInfo getTestInfo = (GetTestInfo)Marshal.GetDelegateForFunctionPointer(procGetInfo, typeof(GetTestInfo));
                    RunTest runTest = (RunTest)Marshal.GetDelegateForFunctionPointer(procRun, typeof(RunTest));
                    GetErrorType getErrType = (GetErrorType)Marshal.GetDelegateForFunctionPointer(procErrType, typeof(GetErrorType));

                    int runningTotal = 0;
                    for (int i = 0; i < testCount; i++)
                    {
                        // For each test, the suite, name and percentage are read before RunTest,
                        // and the error type and message are read only after it.
                        string suite = getTestInfo(i, 0);
                        string name = getTestInfo(i, 1);
                        // An unparsable percentage leaves testPercent at 0, so that test adds
                        // nothing to the running total.
                        _ = int.TryParse(getTestInfo(i, 2), out int testPercent);
                        runTest(i);
                        int errCat = getErrType(i);
                        string message = getTestInfo(i, 3);
                        // Only category 1 is a failure; any other value, including 0, maps to
                        // Success, never to Info.
                        ResultCode code = errCat == 1 ? ResultCode.Error : ResultCode.Success;

                        // For example, percentages of 25, 25 and 50 report 25, 50 and 100.
                        runningTotal += testPercent;
                        Report(progress, all, checker, suite, name, message, code, runningTotal);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Instance?.Error("ConfigCheckerRunner: unmanaged checker '" + checker + "' threw: " + ex.Message);
                    // Any exception becomes one error entry at 100 percent for this checker, and
                    // the loop continues with the next name.
                    Report(progress, all, checker, "Configuration Tests", checker + " Validation", ex.Message, ResultCode.Error, 100);
                }
                finally
                {
                    // Runs on every path after a successful load, so each library is released
                    // before the next one is loaded.
                    NativeMethods.FreeLibrary(hLib);
                }
            }
        }
    }

    /// <summary>
    /// The single sink for results: each one is sent to the progress callback and then stored, so
    /// listeners see results in the same order as the returned list.
    /// </summary>
    private static void Report(IProgress<CheckerTestResult> progress, List<CheckerTestResult> all, string provider, string suite, string test, string message, ResultCode code, int pct)
    {
        var result = new CheckerTestResult
        {
            Provider = provider,
            Suite = suite,
            Test = test,
            Message = message,
            Code = code,
            ProgressPercentage = pct
        };
        // A null progress simply skips notification.
        progress?.Report(result);
        all.Add(result);
    }
}
