/*
 * Collects a snapshot of machine configuration into a folder of CSV files plus a timestamped trace
 * log, for either a pre-install or a post-install run. The constructor opens the log, reads
 * optional per-log day counts from an XML config, and creates a WMI searcher and a WMI class
 * object. Collect then starts worker threads, and each one calls one or more Collect methods that
 * write a file under the output directory. The data comes from WMI queries, registry walks, the
 * uninstall keys and a file scan, with text cells escaped through ConvertToCsv, and each file that
 * finishes without error, the log included, is marked read-only. The workers share the log writer
 * and the WMI objects under static locks, and Collect waits for them against a single one-minute
 * deadline before it closes the log.
 */
using System;
using System.Globalization;
using System.IO;
using System.Management;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Runtime.Versioning;
using Microsoft.Win32;
using System.Xml;
using WUApiLib;

namespace EnvInfo
{
    [SupportedOSPlatform("windows")]
    public partial class GalretiaEnvInfo
    {
        /// <summary>
        /// Single deadline for all worker threads in Collect: one minute, counted from just after
        /// they have all started. Threads still running at that point are logged as timed out and
        /// are left running.
        /// </summary>
        private static TimeSpan timeout = new TimeSpan(0, 1, 0);
        /// <summary>
        /// WMI enumeration timeout of 58 seconds, set on the options used by both WMI methods, so
        /// it bounds each wait for query results.
        /// </summary>
        private static TimeSpan timeoutWMI = new TimeSpan(0, 0, 58);
        /// <summary>
        /// Holds the config path only when that file existed at construction. CollectRegistryHives
        /// passes it on, and a null value there leads to the built-in key list.
        /// </summary>
        private string configFile = null;
        /// <summary>
        /// Output root. It stays null when the log could not be opened, and Collect then skips all
        /// work.
        /// </summary>
        private string dirPath = null;
        /// <summary>
        /// Trace log shared by all worker threads. Writes go through lock_log, and AutoFlush is on,
        /// so each line reaches the file as it is written.
        /// </summary>
        private StreamWriter log = null;
        /// <summary>
        /// One WQL searcher reused by every GetWMIObjectsInOneCsvFile call. Its Scope, Query and
        /// Options are reset under lock_mos for each query.
        /// </summary>
        private ManagementObjectSearcher mos = null;
        /// <summary>
        /// ManagementClass reused by GetWMIObjectsInOneCsvFile_v2 and retargeted under lock_mc on
        /// each call.
        /// </summary>
        private ManagementClass mc = null;
        /// <summary>
        /// These locks are static, so they serialize access across all instances, even though the
        /// log and WMI objects they guard belong to each instance.
        /// </summary>
        static private object lock_log = new Object();
        static private object lock_mos = new Object();
        static private object lock_mc = new Object();

        /// <summary>
        /// Adds ReadOnly to the attributes the file already has and leaves the others unchanged.
        /// Every writer in this class clears the flag again before it overwrites a file, so a rerun
        /// into the same directory can replace its earlier output.
        /// </summary>
        public static void AddFileSecurity(string fileName)
        {
            FileAttributes attributes = System.IO.File.GetAttributes(fileName);

            //Set the attributes.
            FileAttributes isreadonly = FileAttributes.ReadOnly;
            System.IO.File.SetAttributes(fileName, attributes | isreadonly);
        }

        // For all these three types of events, the default collected days is 1, i.e. today.
        // User could configure it in XML file.
        private int daysAppEvntLog = 1 ;
        /// <summary>
        /// Like the application count, these counts change only when the config holds a parsable
        /// Days attribute. CollectSysEventLog reads daysSysEvntLog when it builds its query window.
        /// </summary>
        private int daysSysEvntLog = 1 ;
        private int daysSecuEvntLog = 1 ;

        /// <summary>
        /// GalretiaEnvInfo constructor, where are the collecting directory
        /// and config file path are passed in.
        /// </summary>
        /// <param name="dir">Output directory</param>
        /// <param name="config">Config file path</param>
        public GalretiaEnvInfo(string dir, string config, bool isPreInstall)
        {
            // Directory creation and log opening share one try block. On any failure the error
            // goes to the console and the constructor returns before dirPath, the config and the
            // WMI objects are set, so Collect later finds dirPath null and does nothing.
            try
            {
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                // The run type only chooses the log file name, so pre-install and post-install
                // logs sit side by side in the same directory.
                string filename = isPreInstall ? "EnvInfo_PreInstall.log" : "EnvInfo_PostInstall.log";
                string logFile = Path.Combine(dir, filename);
                // Don't defend exists but not editable
                if (System.IO.File.Exists(logFile))
                {
                    // A log from an earlier run was made read-only by Collect. The flag has to be
                    // cleared here, or the StreamWriter below could not open the file for writing.
                    FileInfo file = new FileInfo(logFile);
                    file.IsReadOnly = false;
                }

                // Passing false truncates the file, so each run starts a fresh log instead of
                // appending to the previous one.
                log = new StreamWriter(logFile, false);
                log.AutoFlush = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return;
            }


            if (dir != null)
            {
                dirPath = dir;
            }

            // With a null config the defaults stay in place and nothing is logged about them. An
            // existing file is parsed, and a path that does not exist logs the default counts.
            if (config != null)
            {
                if (System.IO.File.Exists(config))
                {
                    TraceLogLine( "Use Config");
                    configFile = config;

                    XmlTextReader reader = null;
                    try
                    {
                        // The reader moves forward through the whole document. Every element with
                        // CommandType WMI_EVENTLOG is considered, however deeply it is nested.
                        reader = new XmlTextReader(configFile);
                        // disable Xml dtd processing
                        reader.DtdProcessing = DtdProcessing.Prohibit;

                        while (reader.Read())
                        {
                            if ((reader.NodeType == XmlNodeType.Element) && (reader.GetAttribute("CommandType") == "WMI_EVENTLOG"))
                            {
                                switch (reader.GetAttribute("Text"))
                                {
                                    case "Application Event Log":
                                        // A failed TryParse keeps the current value; this includes
                                        // a missing Days attribute, which reads as null. So
                                        // Days="3" gives 3, and Days="x" leaves 1. If several
                                        // elements match the same Text, the last one read wins.
                                        daysAppEvntLog = Int32.TryParse(reader.GetAttribute("Days"), out int appDays) ? appDays : daysAppEvntLog;
                                        TraceLogLine("ApplicationEventLog Days = " + daysAppEvntLog.ToString());
                                        break;
                                    case "System Event Log":
                                        daysSysEvntLog = Int32.TryParse(reader.GetAttribute("Days"), out int sysDays) ? sysDays : daysSysEvntLog;
                                        TraceLogLine("SystemEventLog Days = " + daysSysEvntLog.ToString());
                                        break;
                                    case "Security Event Log":
                                        daysSecuEvntLog = Int32.TryParse(reader.GetAttribute("Days"), out int secuDays) ? secuDays : daysSecuEvntLog;
                                        TraceLogLine("SecurityEventLog Days = " + daysSecuEvntLog.ToString());
                                        break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A parse error stops the reading, but the day counts already read are
                        // kept, and the constructor still goes on to create the WMI objects.
                        TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
                        TraceLogLine("dir: {0}, config: {1}", dir, config);
                    }
                    finally
                    {
                        if (reader != null) { reader.Close(); }
                    }
                }
                else
                {
                    TraceLogLine("Use Default");
                    TraceLogLine("ApplicationEventLog Days = " + daysAppEvntLog.ToString());
                    TraceLogLine("SystemEventLog Days = " + daysSysEvntLog.ToString());
                    TraceLogLine("SecurityEventLog Days = " + daysSecuEvntLog.ToString());
                }
            }
            // These are created last, so any instance that reaches Collect with a non-null dirPath
            // also has both WMI objects.
            mos = new ManagementObjectSearcher();
            mc = new ManagementClass();
        }

        /// <summary>
        /// Escapes one value for a CSV cell. Each quote is doubled, and the whole result is wrapped
        /// in quotes when it held a quote, a comma, or a carriage return that is either last or
        /// followed by a line feed. A carriage return in any other position is dropped. Example:
        /// a"b,c becomes "a""b,c", and plain abc comes back unchanged; null gives an empty string.
        /// </summary>
        public string ConvertToCsv(string strTmp)
        {
            if (strTmp == null)
            {
                return "";
            }

            // Twice the input length is enough for the worst case, where every character is a
            // quote that gets doubled.
            StringBuilder sb = new StringBuilder(strTmp.Length * 2);
            try
            {
                bool isThereAnySpecial = false;
                for (int idx = 0; idx < strTmp.Length; idx++)
                {
                    char c = strTmp[idx];
                    if (c == '\"')
                    {
                        isThereAnySpecial = true;
                        sb.Append("\"\"");
                        continue;
                    }
                    else if (c == ',')
                    {
                        isThereAnySpecial = true;
                        sb.Append(c);
                        continue;    // comma
                    }
                    else if (c == '\r')
                    {
                        // A carriage return at the very end is kept and forces the cell to be
                        // quoted.
                        if ((idx + 1) == strTmp.Length)
                        {
                            isThereAnySpecial = true;
                            sb.Append(c);
                            continue;
                        }
                        else if (strTmp[idx + 1] == '\n')
                        {
                            //is CRLF
                            isThereAnySpecial = true;
                            sb.Append(c);
                            continue;
                        }
                        // A carriage return inside the text that has no line feed after it is
                        // skipped, so it does not appear in the output.
                        continue;
                    }

                    sb.Append(c);
                }

                // The surrounding quotes are added only after the whole scan, so the doubled
                // quotes inside stay balanced.
                if (isThereAnySpecial)
                {
                    sb.Insert(0, '\"');
                    sb.Append('\"');
                }
            }
            catch (Exception ex)
            {
                // On any failure the cell becomes an empty string instead of an exception, so one
                // bad value does not abort the row it belongs to.
                TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
                TraceLogLine("strTmp: {0}", strTmp);
                return "";
            }

            return (sb.ToString());
        }


        /// <summary>
        /// Writes one row per value of regKey itself, not of its subkeys. The columns are hive
        /// label, path below the hive, value name, value kind and formatted value. The caller owns
        /// sw and writes the header. An exception stops the remaining values of this key and is
        /// traced.
        /// </summary>
        public void WriteRegistryToCsvFile(RegistryKey regKey, StreamWriter sw)
        {
            try
            {
                foreach (string name in regKey.GetValueNames())
                {
                    RegistryValueKind valkind = regKey.GetValueKind(name);
                    StringBuilder sb = new StringBuilder();
                    string val = null;

                    // Numbers and byte arrays become upper-case hex in quotes, text goes through
                    // ConvertToCsv, and every other kind is written as the word Other.
                    switch (regKey.GetValueKind(name))
                    {
                        case RegistryValueKind.MultiString:
                            // The elements are joined with commas, so {"a","b"} becomes a,b, and
                            // ConvertToCsv then quotes it as "a,b" because of the comma.
                            string[] stringArray = (string[])regKey.GetValue(name);
                            bool isFirst = true;
                            foreach (string s in stringArray)
                            {
                                sb.Append(isFirst ? s : "," + s);
                                isFirst = false;
                            }
                            val = ConvertToCsv(sb.ToString());
                            break;
                        case RegistryValueKind.Binary:
                            // Each byte becomes two hex digits, so bytes 01 and AB give "01AB". An
                            // empty array gives an empty quoted cell.
                            byte[] byteArray = (byte[])regKey.GetValue(name);
                            foreach (byte b in byteArray)
                            {
                                sb.AppendFormat("{0:X2}", b);
                            }
                            val = "\"" + sb.ToString() + "\"";
                            break;
                        case RegistryValueKind.DWord:
                            // The value is zero-padded to eight hex digits, so 255 gives
                            // "000000FF". The QWord case below pads to sixteen digits.
                            sb.AppendFormat("{0:X8}", regKey.GetValue(name));
                            val = "\"" + sb.ToString() + "\"";
                            break;
                        case RegistryValueKind.QWord:
                            sb.AppendFormat("{0:X16}", regKey.GetValue(name));
                            val = "\"" + sb.ToString() + "\"";
                            break;
                        case RegistryValueKind.String:
                        case RegistryValueKind.ExpandString:
                            sb.AppendFormat("{0}", regKey.GetValue(name));
                            val = ConvertToCsv(sb.ToString());
                            break;
                        default:
                            // Values of other kinds, such as None, are not read. The unquoted word
                            // Other is written in their place.
                            sb.AppendFormat("{0}", "Other");
                            val = sb.ToString();
                            break;
                    }
                    // Registry key names start with the root name, so the first backslash splits
                    // HKEY_LOCAL_MACHINE\Software\X into HKEY_LOCAL_MACHINE and Software\X.
                    int indexLoc = regKey.Name.IndexOf(@"\", StringComparison.Ordinal);

                    if (val != null)
                    {
                        // Get the ASCII string that represents the Unicode encoding.
                        Encoding ascii = Encoding.ASCII;
                        Encoding unicode = Encoding.Unicode;
                        // The round trip through ASCII replaces each non-ASCII character with a
                        // question mark, so the value cell holds only 7-bit text. The quotes added
                        // earlier are not affected.
                        byte[] unicodeBytes = unicode.GetBytes(val);
                        byte[] asciiBytes = Encoding.Convert(unicode, ascii, unicodeBytes);
                        char[] asciiChars = new char[ascii.GetCharCount(asciiBytes, 0, asciiBytes.Length)];
                        ascii.GetChars(asciiBytes, 0, asciiBytes.Length, asciiChars, 0);
                        string asciiString = new string(asciiChars);

                        // The hive label, path and value name go into the row as they are; only
                        // the value cell has been escaped.
                        sw.WriteLine(string.Format(CultureInfo.CurrentCulture, "{0},{1},{2},{3},{4}", GetKeyHiveString(regKey.Name.Substring(0, indexLoc)), regKey.Name.Substring(indexLoc + 1), name, valkind, asciiString));
                    }
                    else
                    {
                        sw.WriteLine(string.Format(CultureInfo.CurrentCulture, "{0},{1},{2},{3},{4}", GetKeyHiveString(regKey.Name.Substring(0, indexLoc)), regKey.Name.Substring(indexLoc + 1), name, valkind, ""));
                    }
                }
            }
            catch (Exception ex)
            {
                TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
                TraceLogLine("regKey: {0}", regKey);
            }
        }

        /// <summary>
        /// Maps the root part of a key name to HiveKey plus the RegistryHive enum name. For
        /// example, HKEY_LOCAL_MACHINE gives HiveKeyLocalMachine. Any other text,
        /// HKEY_PERFORMANCE_DATA included, gives HiveKeyUnknow.
        /// </summary>
        public string GetKeyHiveString(string hivename)
        {
            string keyreturned = "HiveKeyUnknow";

            switch (hivename)
            {
                case "HKEY_CLASSES_ROOT":
                    keyreturned = "HiveKey" + RegistryHive.ClassesRoot.ToString();
                    break;
                case "HKEY_LOCAL_MACHINE":
                    keyreturned = "HiveKey" + RegistryHive.LocalMachine.ToString();
                    break;
                case "HKEY_CURRENT_USER":
                    keyreturned = "HiveKey" + RegistryHive.CurrentUser.ToString();
                    break;
                case "HKEY_USERS":
                    keyreturned = "HiveKey" + RegistryHive.Users.ToString();
                    break;
                case "HKEY_CURRENT_CONFIG":
                    keyreturned = "HiveKey" + RegistryHive.CurrentConfig.ToString();
                    break;
                default:
                    keyreturned = "HiveKeyUnknow";
                    break;
            }

            return keyreturned;
        }

        /// <summary>
        /// Opens regNode read-only under the named root. It returns null when the subkey does not
        /// exist. For an unknown root name it throws ArgumentException, which the caller's catch
        /// traces, after the caller has already written the header.
        /// </summary>
        private RegistryKey GetRegistryOpenKey(string baseType, string regNode)
        {
            RegistryKey regReturn = null;

            switch (baseType)
            {
                case "HKEY_CLASSES_ROOT":
                    regReturn = Registry.ClassesRoot.OpenSubKey(regNode, false);
                    break;
                case "HKEY_LOCAL_MACHINE":
                    regReturn = Registry.LocalMachine.OpenSubKey(regNode, false);
                    break;
                case "HKEY_CURRENT_USER":
                    regReturn = Registry.CurrentUser.OpenSubKey(regNode, false);
                    break;
                case "HKEY_USERS":
                    regReturn = Registry.Users.OpenSubKey(regNode, false);
                    break;
                case "HKEY_CURRENT_CONFIG":
                    regReturn = Registry.CurrentConfig.OpenSubKey(regNode, false);
                    break;
                case "HKEY_PERFORMANCE_DATA":
                    regReturn = Registry.PerformanceData.OpenSubKey(regNode, false);
                    break;
                default:
                    regReturn = null;
                    throw new ArgumentException("Unknown HKEY" + baseType);
            }
            return regReturn;
        }

        /// <summary>
        /// Writes a timestamped line with the method name and the exception message under the
        /// shared lock. Any error during the write, such as a closed log, is swallowed, so tracing
        /// never throws back into the collection code.
        /// </summary>
        private void TraceEx(Exception ex, string strFunc)
        {
            try
            {
                if (log != null)
                {
                    lock (lock_log)
                    {
                        log.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ": " + strFunc + ": ");
                        log.WriteLine(strFunc + " Exception: " + ex.Message);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// The timestamp and the formatted line are written under one lock, so lines from different
        /// threads do not mix. Errors are swallowed, just as in TraceEx.
        /// </summary>
        private void TraceLogLine(string format, params object[] values)
        {
            try
            {
                if (log != null)
                {
                    lock (lock_log)
                    {
                        log.Write(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + ": ");
                        log.WriteLine(format, values);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs a WQL query in strScope and writes each returned object as one CSV row: system
        /// properties, then class properties, then nine fixed object-level columns. The header is
        /// built from the first object, so an empty result leaves an empty file, and every row is
        /// assumed to have the same property set.
        /// </summary>
        private void GetWMIObjectsInOneCsvFile(string dirPath, string csvFile, string strScope, string strSearch)
        {
            TraceLogLine( "GetWMIObjectsInOneCsvFile Enter: strScope:{0}, strSearch:{1} ", strScope, strSearch);
            ManagementObjectCollection moc = null;
            StreamWriter sw = null;

            try
            {
                Directory.CreateDirectory(dirPath);
                string csvReal = Path.Combine(dirPath, csvFile);
                if (System.IO.File.Exists(csvReal))
                {
                    FileInfo file = new FileInfo(csvReal);
                    file.IsReadOnly = false;
                }
                sw = new StreamWriter(csvReal, false);
                bool isFirstLine = true;

                ManagementScope scope = new System.Management.ManagementScope(strScope);
                System.Management.EnumerationOptions enumOptions = new System.Management.EnumerationOptions();
                // The enumeration is forward-only and semisynchronous. Get returns at once,
                // results arrive while the foreach runs, and each wait is limited by timeoutWMI.
                enumOptions.Rewindable = false;
                enumOptions.ReturnImmediately = true;
                enumOptions.Timeout = timeoutWMI;

                // Only the setup of the shared searcher and the Get call are locked. The
                // application and system event log threads take turns here, while the enumeration
                // below runs outside the lock.
                lock (lock_mos)
                {
                     mos.Scope = scope;
                     mos.Query = new System.Management.WqlObjectQuery(strSearch);
                     mos.Options = enumOptions;
                     TraceLogLine("Start Getting strScope: {0}, strSearch: {1}", strScope, strSearch);
                     moc = mos.Get();
                     TraceLogLine("End Getting strScope: {0}, strSearch: {1}", strScope, strSearch);
                }

                foreach (ManagementObject mo in moc)
                {
                    if (isFirstLine == true)
                    {
                        isFirstLine = false;
                        foreach (PropertyData p in mo.SystemProperties)
                        {
                            sw.Write("\"" + p.Name + "\",");
                        }
                        foreach (PropertyData p in mo.Properties)
                        {
                            sw.Write("\"" + p.Name + "\",");
                        }
                        // The header ends with the nine fixed column names, matching the nine
                        // object-level values written after the property cells of each row.
                        sw.WriteLine("\"Scope\",\"Path\",\"Options\",\"ClassPath\",\"Properties\",\"SystemProperties\",\"Qualifiers\",\"Site\",\"Container\"");
                    }
                    foreach (PropertyData p in mo.SystemProperties)
                    {
                        // A null property value becomes an empty cell. Array values go through
                        // ToString, which gives the array's type name rather than its elements.
                        sw.Write(string.Format(CultureInfo.InvariantCulture, "{0},", ConvertToCsv(p.Value?.ToString() ?? "")));
                    }
                    foreach (PropertyData p in mo.Properties)
                    {
                        sw.Write(string.Format(CultureInfo.InvariantCulture, "{0},", ConvertToCsv(p.Value?.ToString() ?? "")));
                    }
                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                        ConvertToCsv(mo.Scope?.ToString() ?? ""),
                        ConvertToCsv(mo.Path?.ToString() ?? ""),
                        ConvertToCsv(mo.Options?.ToString() ?? ""),
                        ConvertToCsv(mo.ClassPath?.ToString() ?? ""),
                        ConvertToCsv(mo.Properties?.ToString() ?? ""),
                        ConvertToCsv(mo.SystemProperties?.ToString() ?? ""),
                        ConvertToCsv(mo.Qualifiers?.ToString() ?? ""),
                        ConvertToCsv(mo.Site?.ToString() ?? ""),
                        ConvertToCsv(mo.Container?.ToString() ?? "")));
                }

                // The writer is closed before AddFileSecurity, so the read-only flag is applied to
                // the finished file.
                sw.Close();
                moc.Dispose();
                AddFileSecurity(Path.Combine(dirPath, csvFile));
            }
            catch (Exception ex)
            {
                // The cleanup has its own try block, so a failure while closing is traced instead
                // of escaping. On this path the partial file is not made read-only.
                try
                {
                    TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
                    TraceLogLine("strScope: {0}, strSearch: {1}", strScope, strSearch);
                    if (sw != null) { sw.Close(); }
                    if (moc != null)
                    {
                        moc.Dispose();
                    }
                }
                catch (Exception ex1)
                {
                    TraceEx(ex1, MethodBase.GetCurrentMethod().ToString());
                    TraceLogLine("Exiting without closing csv, as it throws exception.");
                }
            }
            // Reached after success and after a handled failure alike, so every entry trace has a
            // matching exit trace.
            TraceLogLine( "GetWMIObjectsInOneCsvFile Exit: strScope:{0}, strSearch:{1} ", strScope, strSearch);
        }

        /// <summary>
        /// Uses the same CSV layout as GetWMIObjectsInOneCsvFile, but strSearch is a class path,
        /// and all instances of that class are listed through the shared ManagementClass instead of
        /// a WQL query.
        /// </summary>
        private void GetWMIObjectsInOneCsvFile_v2(string dirPath, string csvFile, string strScope, string strSearch)
        {
            TraceLogLine( "GetWMIObjectsInOneCsvFile_v2 Enter: strScope:{0}, strSearch:{1} ", strScope, strSearch);
            ManagementObjectCollection moc = null;
            StreamWriter sw = null;

            try
            {
                Directory.CreateDirectory(dirPath);
                string csvReal = Path.Combine(dirPath, csvFile);
                if (System.IO.File.Exists(csvReal))
                {
                    FileInfo file = new FileInfo(csvReal);
                    file.IsReadOnly = false;
                }
                sw = new StreamWriter(csvReal, false);
                bool isFirstLine = true;

                ManagementScope scope = new System.Management.ManagementScope(strScope);
                System.Management.EnumerationOptions enumOptions = new System.Management.EnumerationOptions();
                enumOptions.Rewindable = false;
                enumOptions.ReturnImmediately = true;
                enumOptions.Timeout = timeoutWMI;

                // Retargeting mc and calling GetInstances happen under lock_mc. The enumeration of
                // the returned collection runs after the lock is released.
                lock (lock_mc)
                {
                     mc.Scope = scope;
                     mc.Path = new ManagementPath(strSearch);
                     TraceLogLine("Start Getting strScope: {0}, strSearch: {1}", strScope, strSearch);
                     moc = mc.GetInstances(enumOptions);
                     TraceLogLine("End Getting strScope: {0}, strSearch: {1}", strScope, strSearch);
                }

                foreach (ManagementObject mo in moc)
                {
                    if (isFirstLine == true)
                    {
                        isFirstLine = false;
                        foreach (PropertyData p in mo.SystemProperties)
                        {
                            sw.Write("\"" + p.Name + "\",");
                        }
                        foreach (PropertyData p in mo.Properties)
                        {
                            sw.Write("\"" + p.Name + "\",");
                        }
                        sw.WriteLine("\"Scope\",\"Path\",\"Options\",\"ClassPath\",\"Properties\",\"SystemProperties\",\"Qualifiers\",\"Site\",\"Container\"");
                    }
                    foreach (PropertyData p in mo.SystemProperties)
                    {
                        sw.Write(string.Format(CultureInfo.InvariantCulture, "{0},", ConvertToCsv(p.Value?.ToString() ?? "")));
                    }
                    foreach (PropertyData p in mo.Properties)
                    {
                        sw.Write(string.Format(CultureInfo.InvariantCulture, "{0},", ConvertToCsv(p.Value?.ToString() ?? "")));
                    }
                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6},{7},{8}",
                        ConvertToCsv(mo.Scope?.ToString() ?? ""),
                        ConvertToCsv(mo.Path?.ToString() ?? ""),
                        ConvertToCsv(mo.Options?.ToString() ?? ""),
                        ConvertToCsv(mo.ClassPath?.ToString() ?? ""),
                        ConvertToCsv(mo.Properties?.ToString() ?? ""),
                        ConvertToCsv(mo.SystemProperties?.ToString() ?? ""),
                        ConvertToCsv(mo.Qualifiers?.ToString() ?? ""),
                        ConvertToCsv(mo.Site?.ToString() ?? ""),
                        ConvertToCsv(mo.Container?.ToString() ?? "")));
                }

                sw.Close();
                moc.Dispose();
                AddFileSecurity(Path.Combine(dirPath, csvFile));
            }
            catch (Exception ex)
            {
                // On failure the partial file is closed and left writable, and the collection is
                // disposed if it was obtained.
                TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
                TraceLogLine("strScope: {0}, strSearch: {1}", strScope, strSearch);
                if (sw != null) { sw.Close(); }
                if (moc != null) { moc.Dispose(); }
            }
            TraceLogLine( "GetWMIObjectsInOneCsvFile_v2 Exit: strScope:{0}, strSearch:{1} ", strScope, strSearch);
        }


        /// <summary>
        /// Depth-first walk. The values of thisKey are written first, then each subkey is opened
        /// read-only and walked the same way, so a key's rows come before those of its descendants.
        /// The caller closes thisKey, and each subkey opened here is closed after its subtree is
        /// done.
        /// </summary>
        private void GetRegistry(RegistryKey thisKey, bool bGetValue, bool bRecursive, StreamWriter sw)
        {
            try
            {
                if (bGetValue == true)
                {
                    this.WriteRegistryToCsvFile(thisKey, sw);
                }
            }
            catch (Exception ex)
            {
                // A failure while writing this key's values is only logged. The walk still goes on
                // into the subkeys when bRecursive is set.
                TraceLogLine("WriteRegistryToCsvFile:" + ex.Message);
            }

            if (bRecursive == false)
            {
                return;
            }

            // A subkey that cannot be opened, for lack of access or for any other error, is traced
            // and skipped, so the rest of the tree is still walked.
            foreach (string sbk in thisKey.GetSubKeyNames())
            {
                RegistryKey regKey = null;

                try
                {
                    regKey = thisKey.OpenSubKey(sbk, false);
                }
                catch (System.Security.SecurityException ex)
                {
                    TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
                    TraceLogLine("ThisKey: {0}, sbk: {1}", thisKey.ToString(), sbk);
                    if (regKey == null)
                    {
                        TraceLogLine("The regKey is null");
                    }
                    continue;
                }
                catch (Exception ex)
                {
                    TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
                    TraceLogLine("ThisKey: {0}, sbk: {1}", thisKey.ToString(), sbk);
                    continue;
                }
                // OpenSubKey returns null when a listed subkey no longer exists by the time it is
                // opened, and such entries are skipped.
                if (regKey != null)
                {
                    this.GetRegistry(regKey, bGetValue, bRecursive, sw);
                    regKey.Close();
                }
            }
        }

        /// <summary>
        /// Lists the files that match each pattern in filter (patterns separated by |) under two
        /// fixed folders, one under Program Files and one under local application data. Subfolders
        /// are searched too, and each file gets one CSV row. A folder that does not exist is
        /// skipped. Any error closes the partial file without making it read-only.
        /// </summary>
        private void GetBin(string filter, string fileName)
        {
            TraceLogLine( "GetBin Enter");
            StreamWriter sw = null;

            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    FileInfo file = new FileInfo(fileName);
                    file.IsReadOnly = false;
                }
                sw = new StreamWriter(fileName, false);

                string programFilesObrotroDirStr = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), "Obrotro");
                string localAppDateObrotroDirStr = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obrotro");

                string[] listDir = { programFilesObrotroDirStr, localAppDateObrotroDirStr };
                // For "*.exe|*.dll" this gives two patterns, and each pattern searches the folder
                // on its own, so rows are grouped by folder and then by pattern.
                string[] filterExts = filter.Split('|');

                sw.WriteLine("\"Name\",\"Size (Bytes)\",\"Last Modified\",\"Directory\"");

                foreach (string dir in listDir)
                {
                    if (Directory.Exists(dir))
                    {
                        foreach (string ext in filterExts)
                        {
                            TraceLogLine( "{0}, Start GetFiles", dir);

                            DirectoryInfo oDir = new DirectoryInfo(dir);
                            // AttributesToSkip = 0 includes hidden and system files, which the
                            // default options leave out. IgnoreInaccessible skips folders that
                            // deny access instead of throwing.
                            FileInfo[] files = oDir.GetFiles(ext, new System.IO.EnumerationOptions { RecurseSubdirectories = true, MatchType = MatchType.Win32, AttributesToSkip = 0, IgnoreInaccessible = true });

                            TraceLogLine( "{0}, End GetFiles", dir);
                            foreach (FileInfo f in files)
                            {
                                // The size is in bytes and the last write time is in UTC with
                                // invariant formatting, for example 2048 and a yyyy-MM-dd HH:mm:ss
                                // stamp. Only the directory column is wrapped in quotes.
                                string str = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},\"{3}\"",
                                    f.Name,
                                    f.Length,
                                    f.LastWriteTimeUtc.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                                    f.Directory);

                                sw.WriteLine(str);
                            }
                            TraceLogLine( "{0}, End For", dir);
                        }
                    }
                }

                sw.Close();
                AddFileSecurity(fileName);
            }
            catch (Exception ex)
            {
                if (sw != null) { sw.Close(); }
                TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
            }

            TraceLogLine("GetBin Exit ");
        }

        /// <summary>
        /// Creates the output folder and scans for executables and DLLs, writing the result to
        /// dirPath\csvFile. Errors are traced and do not propagate.
        /// </summary>
        public void GetObrotroBinariesInOneCsvFile(string dirPath, string csvFile)
        {
            TraceLogLine( "GetObrotroBinariesInOneCsvFile Enter ");

            try
            {
                Directory.CreateDirectory(dirPath);
                GetBin("*.exe|*.dll", Path.Combine(dirPath, csvFile));
            }
            catch (Exception ex)
            {
                TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
            }

            TraceLogLine( "GetObrotroBinariesInOneCsvFile Exit");
        }

        /// <summary>
        /// Dumps one registry key, given as ROOT\path, into dirPath\csvFile. With append false the
        /// file is truncated and a header is written. With append true, rows are added to the
        /// existing file without a header, which lets several keys share one file.
        /// </summary>
        public void GetRegistryDetailInOneCsvFile(string regKey, bool bGetValue, bool bRecursive, string dirPath, string csvFile, bool append)
        {
            TraceLogLine( "GetRegistryDetailInOneCsvFile Enter: " + regKey);
            StreamWriter sw = null;

            try
            {
                Directory.CreateDirectory(dirPath);

                // A key without a backslash, such as a bare root name, returns here with no file
                // written and without the exit trace.
                int indexLoc = regKey.IndexOf(@"\", 0, StringComparison.Ordinal);
                if (indexLoc == -1)
                {
                    return;
                }

                string strBaseType = regKey.Substring(0, indexLoc);
                string strRegNode = regKey.Substring(indexLoc + 1);

                string csvReal = Path.Combine(dirPath, csvFile);
                if (System.IO.File.Exists(csvReal))
                {
                    FileInfo file = new FileInfo(csvReal);
                    file.IsReadOnly = false;
                }
                sw = new StreamWriter(csvReal, append);

                if (!append)
                {
                    // write the header line
                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\"", "RegistryPath", "Path", "Name", "Kind", "Value"));
                }

                // If the key does not exist, the file keeps only its header, and it is still
                // closed and made read-only.
                RegistryKey thisKey = GetRegistryOpenKey(strBaseType, strRegNode);

                if (thisKey != null)
                {
                    this.GetRegistry(thisKey, bGetValue, bRecursive, sw);
                    thisKey.Close();
                }

                sw.Close();
                AddFileSecurity(Path.Combine(dirPath, csvFile));
            }
            catch (Exception ex)
            {
                TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
                TraceLogLine("regKey:{0}, bGetValue:{1}, bRecursive{2}", regKey, bGetValue, bRecursive);
                if (sw != null) { sw.Close(); }
            }
            TraceLogLine( "GetRegistryDetailInOneCsvFile Exit ");
        }

        /// <summary>
        /// Chooses the keys to dump from the config file when it exists, and otherwise from a
        /// built-in list. Each key's CSV is written into its own subfolder of dirPath. File.Exists
        /// returns false for a null path, so a null configFile selects the built-in list.
        /// </summary>
        public void GetRegistryHivesInOneCsvFile(string dirPath, string configFile)
        {
            TraceLogLine( "GetRegistryHivesInOneCsvFile Enter");

            XmlTextReader reader = null;
            bool bUseDefault = true;
            if (System.IO.File.Exists(configFile))
            {
                bUseDefault = false;
            }
            if (!bUseDefault)
            {
                try
                {
                    reader = new XmlTextReader(configFile);
                    // disable Xml dtd processing
                    reader.DtdProcessing = DtdProcessing.Prohibit;

                    while (reader.Read())
                    {
                        if ((reader.NodeType == XmlNodeType.Element) && (reader.GetAttribute("CommandType") == "API"))
                        {
                            // A missing Name or Text falls back to an empty string, so only a
                            // missing Key attribute makes the check below skip an element.
                            string strDir = reader.GetAttribute("Name") == null ? "" : reader.GetAttribute("Name").ToString();
                            string strCsvFile = reader.GetAttribute("Text") == null ? "" : reader.GetAttribute("Text").ToString() + ".csv";
                            string strKey = reader.GetAttribute("Key") == null ? null : reader.GetAttribute("Key").ToString();
                            // The match is exact and case-sensitive: only "True" turns on
                            // recursion or value reading, and "true" does not.
                            bool bRecurse = (reader.GetAttribute("Recurse") != null) && (reader.GetAttribute("Recurse") == "True");
                            bool bGetValue = (reader.GetAttribute("GetValue") != null) && (reader.GetAttribute("GetValue") == "True");

                            if ((strDir != null) && (strCsvFile != null) && (strKey != null))
                            {
                                // Config entries always truncate, so if two elements name the same
                                // folder and Text, only the later key remains in the file.
                                GetRegistryDetailInOneCsvFile(strKey, bGetValue, bRecurse, Path.Combine(dirPath, strDir), strCsvFile, false);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A parse error stops the processing of the remaining elements. Keys already
                    // dumped keep their files.
                    TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
                }
                finally
                {
                    if (reader != null) { reader.Close(); }
                }
            }
            else
            {
                TraceLogLine( "Use Default");

                string[,] arrKey = null;
                // The columns are subfolder and file base name, full key path, and append flag.
                // The second row shares the first row's folder and file and appends, so the 64-bit
                // and 32-bit views of that key end up in one file under one header; this works
                // only because the truncating row comes first.
                arrKey = new string[,] {
                    { "Obrotro", @"HKEY_LOCAL_MACHINE\Software\Obrotro", "FALSE"},
                    { "Obrotro", @"HKEY_LOCAL_MACHINE\Software\Wow6432Node\Obrotro",    "TRUE"},
                    { "HKLM-Software-Microsoft-Cryptography", @"HKEY_LOCAL_MACHINE\Software\Microsoft\Cryptography", "FALSE"},
                    { "HKLM-Software-WinNTWindows",           @"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows NT\CurrentVersion\Windows", "FALSE"},
                    { "HKLM-Software-Winlogon",               @"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows NT\CurrentVersion\Winlogon", "FALSE"},
                    { "HKLM-Software-PoliciesExplorer",       @"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "FALSE"},
                    { "HKLM-System-PrintEnvironment",         @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Control\Print\Environments", "FALSE"},
                    { "HKLM-System-SessionManager",           @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Session Manager", "FALSE"},
                    { "HKLM-System-Obrotro",                   @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Obrotro", "FALSE"},
                    { "EdgeSight",                            @"HKEY_LOCAL_MACHINE\System\Monitoring\Server\EdgeSight\4.0", "FALSE"},
                    { "Internet Explorer",                    @"HKEY_LOCAL_MACHINE\Software\Microsoft\Internet Explorer", "FALSE"},
                    { "Explorer",                             @"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Policies\Explorer", "FALSE"},
                    { "BNNS Parameters",                      @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services\BNNS\Parameters", "FALSE"},
                    { "BNIStack Parameters",                  @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services\BNIStack\Parameters", "FALSE"},
                    { "LanmanServer Parameters",              @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services\LanmanServer\Parameters", "FALSE"},
                    { "LanmanWorkstation Parameters",         @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services\LanmanWorkstation\Parameters", "FALSE"},
                    { "mrxsmb Parameters",                    @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services\mrxsmb\Parameters", "FALSE"},
                    { "GalretiaHttp",                              @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services\GalretiaHttp", "FALSE"},
                    { "FileSystem",                           @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\FileSystem", "FALSE"},
                    { "Print Providers",                      @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Print\Providers", "FALSE"},
                    { "Session Manager Memory Management",    @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Session Manager\Memory Management", "FALSE"},
                    { "Windows",                              @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Windows", "FALSE"},
                    { "HKLM-System-CurrentControlSet-Control-TS", @"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Control\Terminal Server", "FALSE"}};

                for (int i = 0; i < arrKey.GetLength(0); i++)
                {
                    // Each default key is read with values and with recursion. The append flag is
                    // true only where the third column is exactly TRUE.
                    GetRegistryDetailInOneCsvFile(arrKey[i, 1], true, true, Path.Combine(dirPath, arrKey[i, 0]), arrKey[i, 0] + ".csv", arrKey[i, 2] == "TRUE" );
                }
            }
            TraceLogLine( "GetRegistryHivesInOneCsvFile Exit");
        }

        /// <summary>
        /// Writes DisplayName and DisplayVersion for each uninstall entry whose Publisher contains
        /// a fixed substring, using an ordinal, case-sensitive match. It reads the native Uninstall
        /// key first and, in a 64-bit process, the Wow6432Node copy used by 32-bit installers as
        /// well.
        /// </summary>
        public void GetObrotroInstalledComponentsInOneCsvFile(string dirPath, string csvFile)
        {
            TraceLogLine( "GetObrotroInstalledComponentsInOneCsvFile Enter");
            StreamWriter sw = null;

            try
            {
                Directory.CreateDirectory(dirPath);

                string csvReal = Path.Combine(dirPath, csvFile);
                if (System.IO.File.Exists(csvReal))
                {
                    FileInfo file = new FileInfo(csvReal);
                    file.IsReadOnly = false;
                }

                sw = new StreamWriter(csvReal, false);

                // write the header line
                sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "\"{0}\",\"{1}\"", "DisplayName", "DisplayVersion"));

                RegistryKey thisKey = this.GetRegistryOpenKey("HKEY_LOCAL_MACHINE", @"Software\Microsoft\Windows\CurrentVersion\Uninstall");

                if (thisKey != null)
                {
                    foreach (string s in thisKey.GetSubKeyNames())
                    {
                        // Each entry is opened read-only and closed after its check. An entry
                        // without a Publisher value is skipped.
                        RegistryKey regKey = thisKey.OpenSubKey(s, false);
                        if ((regKey.GetValue("Publisher") != null) && (regKey.GetValue("Publisher").ToString().Contains("Obrotro")))
                        {
                            // A missing DisplayName or DisplayVersion becomes an empty cell
                            // through the default argument of GetValue.
                            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1}", ConvertToCsv(regKey.GetValue("DisplayName", "").ToString()), ConvertToCsv(regKey.GetValue("DisplayVersion", "").ToString())));
                        }
                        regKey.Close();
                    }
                    thisKey.Close();
                }

                // IntPtr.Size is 8 only in a 64-bit process. A 32-bit process on 64-bit Windows is
                // already redirected to the 32-bit view by the registry, so only the 64-bit case
                // reads this second location.
                if (IntPtr.Size == 8)
                {
                    thisKey = this.GetRegistryOpenKey("HKEY_LOCAL_MACHINE", @"Software\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall");

                    if (thisKey != null)
                    {
                        foreach (string s in thisKey.GetSubKeyNames())
                        {
                            RegistryKey regKey = thisKey.OpenSubKey(s, false);
                            if ((regKey.GetValue("Publisher") != null) && (regKey.GetValue("Publisher").ToString().Contains("Obrotro")))
                            {
                                sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1}", ConvertToCsv(regKey.GetValue("DisplayName", "").ToString()), ConvertToCsv(regKey.GetValue("DisplayVersion", "").ToString())));
                            }
                            regKey.Close();
                        }
                        thisKey.Close();
                    }
                }
                sw.Close();
                AddFileSecurity(Path.Combine(dirPath, csvFile));

            }
            catch (Exception ex)
            {
                TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
                if (sw != null) { sw.Close(); }
            }
            TraceLogLine( "GetObrotroInstalledComponentsInOneCsvFile Exit");
        }

        public void GetEnvVariablesInOneCsvFile(string dirPath, string csvFile)
        {
            // win32_environment is passed as a class path, so every instance of that class in
            // root\cimv2 is written, one row each.
            GetWMIObjectsInOneCsvFile_v2(dirPath, csvFile, "root\\cimv2", "win32_environment");
        }

        /// <summary>
        /// Builds a WQL query for Application log entries generated on or after local midnight
        /// (days - 1) days ago, converted to UTC. With days = 1 the window starts at today's
        /// midnight, and with days = 3 at midnight two days earlier. In a zone two hours ahead of
        /// UTC, that local midnight is 22:00 UTC on the day before. With days at 0 or below the
        /// start lies in the future, so no events match.
        /// </summary>
        public void GetAppEventLogInOneCsvFile(int days, string dirPath, string csvFile)
        {
            DateTime dtCheck ;
            DateTime dtLocalToday = DateTime.Today;
            dtLocalToday = dtLocalToday.AddDays(1 - days);
            dtCheck = dtLocalToday.ToUniversalTime();

            // The timestamp uses the fourteen-digit yyyyMMddHHmmss form followed by .000000-000,
            // the CIM datetime layout with a zero UTC offset, which matches the UTC conversion
            // above.
            GetWMIObjectsInOneCsvFile(dirPath, csvFile, "root\\cimv2", "Select *From Win32_NTLogEvent Where LogFile='Application'  And TimeGenerated >='" + String.Format(CultureInfo.InvariantCulture, "{0:yyyyMMddHHmmss}.000000-000", dtCheck) + "'");
        }

        /// <summary>
        /// Uses the same window calculation as GetAppEventLogInOneCsvFile, applied to the System
        /// log.
        /// </summary>
        public void GetSystemEventLogInOneCsvFile(int days, string dirPath, string csvFile)
        {
            DateTime dtCheck ;
            DateTime dtLocalToday = DateTime.Today;
            dtLocalToday = dtLocalToday.AddDays(1 - days);
            dtCheck = dtLocalToday.ToUniversalTime();

            GetWMIObjectsInOneCsvFile(dirPath, csvFile, "root\\cimv2", "Select *From Win32_NTLogEvent Where LogFile='System'  And TimeGenerated >='" + String.Format(CultureInfo.InvariantCulture, "{0:yyyyMMddHHmmss}.000000-000", dtCheck) + "'");
        }

        /// <summary>
        /// Each Collect method below fixes a subfolder and file name under dirPath and passes them
        /// on. Each call needs the non-null dirPath that a successful constructor sets.
        /// </summary>
        public void CollectObrotroBinary()
        {
            this.GetObrotroBinariesInOneCsvFile(Path.Combine(this.dirPath, @"Obrotro Binary"), "Obrotro Binary.csv");
        }

        public void CollectObrotroInstalledComponents()
        {
            this.GetObrotroInstalledComponentsInOneCsvFile(Path.Combine(this.dirPath, @"Obrotro Installed Components"), "Obrotro Installed Components.csv");
        }

        public void CollectRegistryHives()
        {
            this.GetRegistryHivesInOneCsvFile(Path.Combine(this.dirPath, @"Registry"), configFile);
        }

        public void CollectEnvVariables()
        {
            this.GetEnvVariablesInOneCsvFile(Path.Combine(this.dirPath, @"EnvVariables"), "EnvVariables.csv");
        }


        /// <summary>
        /// Writes its file into a Microsoft HotFix subfolder through
        /// GetMSFTHotfixInOneCsvFile_WUAPI.
        /// </summary>
        public void CollectMSFTHotfix2()
        {
            this.GetMSFTHotfixInOneCsvFile_WUAPI(Path.Combine(this.dirPath, @"Microsoft HotFix"), "Microsoft HotFix.csv");
        }

        /// <summary>
        /// Uses the day count read from the config in the constructor, or 1 by default.
        /// </summary>
        public void CollectAppEventLog()
        {
            this.GetAppEventLogInOneCsvFile(daysAppEvntLog, Path.Combine(this.dirPath, @"Event Logs\\Application Event Log"), "Application Event Log.csv");
        }

        public void CollectSysEventLog()
        {
            this.GetSystemEventLogInOneCsvFile(daysSysEvntLog, Path.Combine(this.dirPath, @"Event Logs\\System Event Log"), "System Event Log.csv");
        }

        /// <summary>
        /// Each ThreadProc is the body of one worker thread. Calls inside one proc run in sequence,
        /// while the procs of a run execute in parallel.
        /// </summary>
        private void ThreadProc1()
        {
            TraceLogLine( "Proc1 Enter");
            this.CollectObrotroBinary();
            TraceLogLine( "Proc1 Exit");
        }

        /// <summary>
        /// The environment variables go through the ManagementClass, while the system log uses the
        /// shared searcher, so this thread competes for lock_mos only with thread 5.
        /// </summary>
        private void ThreadProc2()
        {
            TraceLogLine( "Proc2 Enter");
            this.CollectEnvVariables();
            this.CollectSysEventLog();
            TraceLogLine( "Proc2 Exit");
        }

        private void ThreadProc3()
        {
            TraceLogLine( "Proc3 Enter");
            this.CollectRegistryHives();
            TraceLogLine( "Proc3 Exit");
        }

        /// <summary>
        /// Installed components are listed first and hotfixes second, in sequence on the same
        /// thread.
        /// </summary>
        private void ThreadProc4()
        {
            TraceLogLine( "Proc4 Enter");
            this.CollectObrotroInstalledComponents();
            this.CollectMSFTHotfix2();
            TraceLogLine( "Proc4 Exit");
        }

        private void ThreadProc5()
        {
            TraceLogLine( "Proc5 Enter");
            this.CollectAppEventLog();
            TraceLogLine( "Proc5 Exit");
        }

        /// <summary>
        /// Invoke the collection functions to collect various configuration info
        /// and log info
        /// </summary>
        /// <param name="isPreInstall">Is this the Pre Installation Collection process</param>
        public void Collect(bool isPreInstall)
        {
            // Any exception during thread setup, joining or closing the log is traced here and
            // does not leave Collect.
            try
            {
                // Check where we need to collect the information into
                if (dirPath != null)
                {
                    TraceLogLine( "Collect Start");

                    Thread[] arrThread;
                    // Pre-install runs start threads 1 and 3 (binaries and registry). Post-install
                    // runs start threads 2, 4 and 5 (environment and system log, installed
                    // components and hotfixes, and the application log).
                    if (isPreInstall)
                    {
                        Thread t1 = new Thread(ThreadProc1);
                        t1.Name = "Thread 1";
                        Thread t3 = new Thread(ThreadProc3);
                        t3.Name = "Thread 3";
                        arrThread = new Thread[] { t1, t3 };
                    }
                    else
                    {
                        Thread t2 = new Thread(ThreadProc2);
                        t2.Name = "Thread 2";
                        Thread t4 = new Thread(ThreadProc4);
                        t4.Name = "Thread 4";
                        Thread t5 = new Thread(ThreadProc5);
                        t5.Name = "Thread 5";
                        arrThread = new Thread[] { t2, t4, t5 };
                    }

                    foreach (Thread p in arrThread)
                    {
                        p.Start();
                    }

                    // All threads share one deadline, and each Join gets only the time left. If
                    // the first thread takes 40 seconds, the next gets at most 20. Once the minute
                    // is over, Join(TimeSpan.Zero) only reports whether a thread has already
                    // finished.
                    DateTime endTime = DateTime.Now + timeout;

                    // join all the threads in the array, then move on
                    foreach (Thread p in arrThread)
                    {
                        TimeSpan remainingTime = endTime - DateTime.Now;
                        if (remainingTime.CompareTo(TimeSpan.Zero) < 0)
                        {
                            remainingTime = TimeSpan.Zero;
                        }
                        if (p.Join(remainingTime))
                        {
                            TraceLogLine( "{0} Done", p.Name);
                        }
                        else
                        {
                            TraceLogLine( "{0} Timeout", p.Name);
                        }
                    }

                    TraceLogLine( "Collect Done");

                    // The log is closed and made read-only under lock_log, so no trace line is
                    // half-written while it closes. Threads that timed out keep running, and
                    // errors from their later trace calls are dropped by the catch in the trace
                    // methods.
                    if (log != null)
                    {
                        lock (lock_log)
                        {
                            // The file name is taken from the writer's FileStream, so the same
                            // file can be marked read-only once the writer is closed.
                            string filename = ((FileStream)log.BaseStream).Name;
                            log.Close();
                            AddFileSecurity(filename);
                        }
                    }
                }
                else
                {
                    TraceLogLine("dirPath null");
                }
            }
            catch (Exception ex)
            {
                TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
            }
        }
    }
}
