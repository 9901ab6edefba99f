// Stand-in for WMI (System.Management) on systems that have none. It answers the classes of root\cimv2 that the parts
// read from this machine: Win32_Environment from the process environment, Win32_NTLogEvent from the event log file that
// OBROTRO_EVENT_LOG names (default ~/.obrotro/event-log.jsonl): an event a line, a JSON object of its properties, e.g.
// {"Logfile": "Application", "RecordNumber": 7, "TimeGenerated": "20250311100000.000000+000", "EventCode": 1000,
// "SourceName": "Obrotro", "Type": "Error", "Message": "..."}; a property not given is null. A WQL query is
// "SELECT * FROM Class [WHERE Prop = or >= 'value' AND ...]"; WMI dates (yyyyMMddHHmmss.ffffff+UUU) compare as times.
// Only the members that the parts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;

namespace System.Management
{
    public class ManagementException : Exception
    {
        public ManagementException(string message) : base(message)
        {
        }
    }

    public class ManagementPath
    {
        public ManagementPath(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        public string ClassName => Path.Substring(Path.IndexOf(':') + 1).Split('.')[0];

        public override string ToString() => Path;
    }

    public class ManagementScope
    {
        public ManagementScope(string path)
        {
            Path = new ManagementPath(path);
        }

        public ManagementPath Path { get; set; }

        public override string ToString() => Path.ToString();
    }

    public class EnumerationOptions
    {
        public bool Rewindable { get; set; } = true;

        public bool ReturnImmediately { get; set; } = true;

        public TimeSpan Timeout { get; set; } = TimeSpan.MaxValue;
    }

    public class ObjectGetOptions
    {
    }

    public class ObjectQuery
    {
        public ObjectQuery(string query)
        {
            QueryString = query;
        }

        public string QueryString { get; set; }

        public override string ToString() => QueryString;
    }

    public class WqlObjectQuery : ObjectQuery
    {
        public WqlObjectQuery(string query) : base(query)
        {
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }

        public object Value { get; }
    }

    public class PropertyDataCollection : IEnumerable
    {
        private readonly List<PropertyData> _items;

        internal PropertyDataCollection(List<PropertyData> items)
        {
            _items = items;
        }

        public PropertyData this[string propertyName] =>
            _items.FirstOrDefault(p => string.Equals(p.Name, propertyName, StringComparison.OrdinalIgnoreCase))
            ?? throw new ManagementException("Not found");

        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public class QualifierDataCollection : IEnumerable
    {
        /// <summary>
        /// Every object has no qualifiers in this stub, whereas WMI lists the qualifiers of the
        /// class or instance.
        /// </summary>
        public IEnumerator GetEnumerator() => Enumerable.Empty<object>().GetEnumerator();
    }

    public class ManagementBaseObject : Component
    {
        public PropertyDataCollection Properties { get; internal set; } = new PropertyDataCollection(new List<PropertyData>());

        public PropertyDataCollection SystemProperties { get; internal set; } = new PropertyDataCollection(new List<PropertyData>());

        public QualifierDataCollection Qualifiers { get; } = new QualifierDataCollection();

        public ManagementPath ClassPath { get; internal set; }

        /// <summary>
        /// Only Properties is searched, so o["__PATH"] throws ManagementException here, whereas the
        /// WMI indexer also returns system properties.
        /// </summary>
        public object this[string propertyName] => Properties[propertyName].Value;
    }

    public class ManagementObject : ManagementBaseObject
    {
        public ManagementScope Scope { get; set; } = new ManagementScope(@"\\.\root\cimv2");

        public ManagementPath Path { get; set; }

        public ObjectGetOptions Options { get; set; } = new ObjectGetOptions();
    }

    public class ManagementClass : ManagementObject
    {
        /// <summary>
        /// The options are ignored and all instances are built at once here, unlike WMI, which
        /// honours the timeout and the return-immediately and rewindable settings.
        /// </summary>
        public ManagementObjectCollection GetInstances(EnumerationOptions options) =>
            new ManagementObjectCollection(Wmi.Instances(Scope, Path.ClassName));
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly List<ManagementObject> _items;

        internal ManagementObjectCollection(List<ManagementObject> items)
        {
            _items = items;
        }

        public IEnumerator GetEnumerator() => _items.GetEnumerator();

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : Component
    {
        private static readonly Regex Wql = new Regex(@"^\s*select\s*\*\s*from\s+(\w+)(?:\s+where\s+(.*))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Condition = new Regex(@"^\s*(\w+)\s*(>=|=)\s*'([^']*)'\s*$");

        public ManagementScope Scope { get; set; } = new ManagementScope(@"\\.\root\cimv2");

        public ObjectQuery Query { get; set; }

        public EnumerationOptions Options { get; set; } = new EnumerationOptions();

        public ManagementObjectCollection Get()
        {
            Match query = Wql.Match(Query.QueryString);
            if (!query.Success)
            {
                throw new ManagementException("Invalid query");
            }
            List<ManagementObject> found = Wmi.Instances(Scope, query.Groups[1].Value);
            if (query.Groups[2].Success)
            {
                foreach (string part in Regex.Split(query.Groups[2].Value, @"\s+and\s+", RegexOptions.IgnoreCase))
                {
                    Match condition = Condition.Match(part);
                    if (!condition.Success)
                    {
                        throw new ManagementException("Invalid query");
                    }
                    found = found.Where(o => Holds(o[condition.Groups[1].Value]?.ToString(), condition.Groups[2].Value, condition.Groups[3].Value)).ToList();
                }
            }
            return new ManagementObjectCollection(found);
        }

        private static bool Holds(string value, string op, string operand)
        {
            // Values that are not WMI dates compare as text, so numbers compare digit by digit:
            // EventCode 999 passes EventCode >= '1000' here because '9' sorts after '1', whereas
            // WMI compares numeric properties as numbers.
            int order = WmiTime(value) is DateTime time && WmiTime(operand) is DateTime other
                ? time.CompareTo(other)
                : string.Compare(value, operand, StringComparison.OrdinalIgnoreCase);
            return op == "=" ? order == 0 : order >= 0;
        }

        // A WMI date: local time and its offset from UTC in minutes; answers the UTC time.
        private static DateTime? WmiTime(string value) =>
            value is { Length: 25 }
            && DateTime.TryParseExact(value.Substring(0, 21), "yyyyMMddHHmmss.ffffff", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time)
            && int.TryParse(value.Substring(21), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int offset)
                ? time.AddMinutes(-offset)
                : null;
    }

    internal static class Wmi
    {
        private static readonly string[] EventProperties =
        {
            "Category", "CategoryString", "ComputerName", "Data", "EventCode", "EventIdentifier", "EventType", "InsertionStrings",
            "Logfile", "Message", "RecordNumber", "SourceName", "TimeGenerated", "TimeWritten", "Type", "User",
        };

        internal static List<ManagementObject> Instances(ManagementScope scope, string className)
        {
            string ns = scope.Path.Path.TrimStart('\\');
            ns = ns.Substring(ns.IndexOf(@"root\", StringComparison.OrdinalIgnoreCase) is int i and >= 0 ? i : 0);
            if (!string.Equals(ns, @"root\cimv2", StringComparison.OrdinalIgnoreCase))
            {
                throw new ManagementException("Invalid namespace");
            }
            switch (className.ToLowerInvariant())
            {
                case "win32_environment":
                    string user = Environment.MachineName + "\\" + Environment.UserName;
                    // Each variable of this process is listed as a user variable of the current
                    // user with SystemVariable false. WMI instead reads the registry, so it also
                    // lists system variables under UserName <SYSTEM> and leaves out variables that
                    // were set only in a process.
                    return Environment.GetEnvironmentVariables().Cast<DictionaryEntry>()
                        .OrderBy(e => (string)e.Key, StringComparer.Ordinal)
                        .Select(e => Instance(scope, "Win32_Environment",
                            string.Format("Name=\"{0}\",UserName=\"{1}\"", e.Key, user.Replace("\\", "\\\\")),
                            ("Caption", user + "\\" + e.Key), ("Description", user + "\\" + e.Key), ("Name", e.Key),
                            ("SystemVariable", false), ("UserName", user), ("VariableValue", e.Value)))
                        .ToList();
                case "win32_ntlogevent":
                    return Events().Select(e => Instance(scope, "Win32_NTLogEvent",
                            string.Format("Logfile=\"{0}\",RecordNumber={1}", e["Logfile"], e["RecordNumber"]),
                            EventProperties.Select(name => (name, e[name])).ToArray()))
                        .ToList();
                default:
                    throw new ManagementException("Invalid class");
            }
        }

        private static IEnumerable<Dictionary<string, object>> Events()
        {
            string file = Environment.GetEnvironmentVariable("OBROTRO_EVENT_LOG") is { Length: > 0 } path
                ? path
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".obrotro", "event-log.jsonl");
            if (!File.Exists(file))
            {
                return Enumerable.Empty<Dictionary<string, object>>();
            }
            return File.ReadLines(file).Where(line => line.Trim().Length > 0).Select(line =>
            {
                var given = new Dictionary<string, JsonElement>(JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(line), StringComparer.OrdinalIgnoreCase);
                return EventProperties.ToDictionary(name => name, name => given.TryGetValue(name, out JsonElement value) ? Value(value) : null);
            });
        }

        /// <summary>
        /// Whole numbers become long here, whereas WMI returns properties such as EventCode and
        /// RecordNumber as UInt16 or UInt32, so an unboxing cast like (uint)o["RecordNumber"]
        /// throws InvalidCastException here.
        /// </summary>
        private static object Value(JsonElement value) => value.ValueKind switch
        {
            JsonValueKind.String => value.GetString(),
            JsonValueKind.Number => value.GetInt64(),
            JsonValueKind.True or JsonValueKind.False => value.GetBoolean(),
            JsonValueKind.Array => value.EnumerateArray().Select(item => item.ToString()).ToArray(),
            _ => null,
        };

        private static ManagementObject Instance(ManagementScope scope, string className, string key, params (string Name, object Value)[] properties)
        {
            string classPath = @"\\" + Environment.MachineName + @"\root\cimv2:" + className;
            string relPath = className + "." + key;
            return new ManagementObject
            {
                Scope = scope,
                Path = new ManagementPath(classPath + "." + key),
                ClassPath = new ManagementPath(classPath),
                Properties = new PropertyDataCollection(properties.Select(p => new PropertyData(p.Name, p.Value)).ToList()),
                SystemProperties = new PropertyDataCollection(new List<PropertyData>
                {
                    new PropertyData("__CLASS", className),
                    new PropertyData("__NAMESPACE", @"root\cimv2"),
                    new PropertyData("__PATH", classPath + "." + key),
                    new PropertyData("__RELPATH", relPath),
                    new PropertyData("__SERVER", Environment.MachineName),
                }),
            };
        }
    }
}
