// Stand-in for the Windows registry (Microsoft.Win32) on systems that have none. Each key is a folder, its values a
// JSON file (.values.json) in it, under the folder that OBROTRO_REGISTRY_DIR names (default ~/.obrotro/registry).
// Key names are matched case-insensitively, as on Windows. A value is a plain JSON string (String), number (DWord) or
// string array (MultiString), or {"kind": "QWord", "value": ...}. Only the members that the parts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace Microsoft.Win32
{
    public enum RegistryHive { ClassesRoot = int.MinValue, CurrentUser, LocalMachine, Users, PerformanceData, CurrentConfig }

    public enum RegistryView { Default = 0, Registry64 = 0x100, Registry32 = 0x200 }

    public enum RegistryValueKind { None = -1, Unknown = 0, String = 1, ExpandString = 2, Binary = 3, DWord = 4, MultiString = 7, QWord = 11 }

    public static class Registry
    {
        public static readonly RegistryKey ClassesRoot = RegistryKey.OpenBaseKey(RegistryHive.ClassesRoot, RegistryView.Default);
        public static readonly RegistryKey CurrentUser = RegistryKey.OpenBaseKey(RegistryHive.CurrentUser, RegistryView.Default);
        public static readonly RegistryKey LocalMachine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Default);
        public static readonly RegistryKey Users = RegistryKey.OpenBaseKey(RegistryHive.Users, RegistryView.Default);
        public static readonly RegistryKey PerformanceData = RegistryKey.OpenBaseKey(RegistryHive.PerformanceData, RegistryView.Default);
        public static readonly RegistryKey CurrentConfig = RegistryKey.OpenBaseKey(RegistryHive.CurrentConfig, RegistryView.Default);

        public static object? GetValue(string keyName, string? valueName, object? defaultValue)
        {
            using RegistryKey? key = Root(keyName, out string subKey).OpenSubKey(subKey);
            return key?.GetValue(valueName, defaultValue);
        }

        public static void SetValue(string keyName, string? valueName, object value, RegistryValueKind valueKind = RegistryValueKind.Unknown)
        {
            using RegistryKey key = Root(keyName, out string subKey).CreateSubKey(subKey);
            key.SetValue(valueName, value, valueKind);
        }

        private static RegistryKey Root(string keyName, out string subKey)
        {
            int slash = keyName.IndexOf('\\');
            subKey = slash < 0 ? string.Empty : keyName.Substring(slash + 1);
            string root = slash < 0 ? keyName : keyName.Substring(0, slash);
            // The short names HKCU, HKLM and HKCR are accepted here, whereas the .NET Registry
            // takes only the full HKEY_ names and throws ArgumentException for the short ones.
            return root.ToUpperInvariant() switch
            {
                "HKEY_CURRENT_USER" or "HKCU" => CurrentUser,
                "HKEY_LOCAL_MACHINE" or "HKLM" => LocalMachine,
                "HKEY_CLASSES_ROOT" or "HKCR" => ClassesRoot,
                "HKEY_USERS" => Users,
                "HKEY_CURRENT_CONFIG" => CurrentConfig,
                "HKEY_PERFORMANCE_DATA" => PerformanceData,
                _ => throw new ArgumentException($"Registry key name must start with a valid base key name: {keyName}", nameof(keyName)),
            };
        }
    }

    public sealed class RegistryKey : IDisposable
    {
        private const string ValuesFile = ".values.json";
        private static readonly string[] HiveNames = { "HKEY_CLASSES_ROOT", "HKEY_CURRENT_USER", "HKEY_LOCAL_MACHINE", "HKEY_USERS", "HKEY_PERFORMANCE_DATA", "HKEY_CURRENT_CONFIG" };
        private readonly string _relativePath;

        private RegistryKey(string name, string relativePath)
        {
            Name = name;
            _relativePath = relativePath;
        }

        public string Name { get; }

        private static string BaseDir => Environment.GetEnvironmentVariable("OBROTRO_REGISTRY_DIR") is { Length: > 0 } dir
            ? dir
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".obrotro", "registry");

        private string Folder => Path.Combine(BaseDir, _relativePath);

        /// <summary>
        /// The view is ignored, so Registry32 and Registry64 share one folder here, unlike Windows,
        /// where the 32-bit view is redirected for some keys.
        /// </summary>
        public static RegistryKey OpenBaseKey(RegistryHive hKey, RegistryView view)
        {
            string name = HiveNames[(int)hKey - int.MinValue];
            return new RegistryKey(name, name);
        }

        public RegistryKey? OpenSubKey(string name) => Open(name, create: false);

        /// <summary>
        /// writable is ignored: a key opened read-only still accepts SetValue and DeleteValue here,
        /// whereas .NET throws UnauthorizedAccessException.
        /// </summary>
        public RegistryKey? OpenSubKey(string name, bool writable) => Open(name, create: false);

        public RegistryKey CreateSubKey(string subkey) => Open(subkey, create: true)!;

        public RegistryKey CreateSubKey(string subkey, bool writable) => Open(subkey, create: true)!;

        public void DeleteSubKeyTree(string subkey) => DeleteSubKeyTree(subkey, true);

        public void DeleteSubKeyTree(string subkey, bool throwOnMissingSubKey)
        {
            RegistryKey? key = Open(subkey, create: false);
            if (key == null)
            {
                if (throwOnMissingSubKey)
                {
                    throw new ArgumentException($"The subkey '{subkey}' does not exist.");
                }
                return;
            }
            Directory.Delete(key.Folder, true);
        }

        private RegistryKey? Open(string name, bool create)
        {
            string relative = _relativePath;
            string keyName = Name;
            foreach (string part in name.Split('\\', StringSplitOptions.RemoveEmptyEntries))
            {
                string parent = Path.Combine(BaseDir, relative);
                string? match = Directory.Exists(parent)
                    ? Directory.GetDirectories(parent).Select(Path.GetFileName).FirstOrDefault(d => string.Equals(d, part, StringComparison.OrdinalIgnoreCase))
                    : null;
                if (match == null)
                {
                    if (!create)
                    {
                        return null;
                    }
                    match = part;
                    Directory.CreateDirectory(Path.Combine(parent, match));
                }
                relative = Path.Combine(relative, match);
                keyName += "\\" + match;
            }
            if (create)
            {
                Directory.CreateDirectory(Path.Combine(BaseDir, relative));
            }
            return new RegistryKey(keyName, relative);
        }

        public string[] GetSubKeyNames() =>
            Directory.Exists(Folder) ? Directory.GetDirectories(Folder).Select(d => Path.GetFileName(d)!).ToArray() : Array.Empty<string>();

        public string[] GetValueNames() => ReadValues().Select(v => v.Key).ToArray();

        public object? GetValue(string? name) => GetValue(name, null);

        public object? GetValue(string? name, object? defaultValue)
        {
            JsonNode? node = Find(ReadValues(), name);
            if (node == null)
            {
                return defaultValue;
            }
            (RegistryValueKind kind, JsonNode? data) = Typed(node);
            return kind switch
            {
                RegistryValueKind.DWord => unchecked((int)data!.GetValue<long>()),
                RegistryValueKind.QWord => data!.GetValue<long>(),
                RegistryValueKind.MultiString => data!.AsArray().Select(s => s!.GetValue<string>()).ToArray(),
                RegistryValueKind.Binary => Convert.FromBase64String(data!.GetValue<string>()),
                RegistryValueKind.ExpandString => Environment.ExpandEnvironmentVariables(data!.GetValue<string>()),
                _ => data!.GetValue<string>(),
            };
        }

        public RegistryValueKind GetValueKind(string? name) =>
            Find(ReadValues(), name) is JsonNode node ? Typed(node).Kind : throw new IOException($"The value '{name}' does not exist.");

        public void SetValue(string? name, object value) => SetValue(name, value, RegistryValueKind.Unknown);

        public void SetValue(string? name, object value, RegistryValueKind valueKind)
        {
            if (valueKind == RegistryValueKind.Unknown)
            {
                // A long becomes QWord here, whereas the .NET RegistryKey infers only DWord,
                // MultiString and Binary and stores a long as a String of its digits.
                valueKind = value switch
                {
                    int => RegistryValueKind.DWord,
                    long => RegistryValueKind.QWord,
                    string[] => RegistryValueKind.MultiString,
                    byte[] => RegistryValueKind.Binary,
                    _ => RegistryValueKind.String,
                };
            }
            // When DWord is given with a value that does not fit, the value is cut to its low 32
            // bits, so 4294967295L reads back as -1 here, whereas .NET throws ArgumentException.
            JsonNode data = valueKind switch
            {
                RegistryValueKind.DWord => JsonValue.Create(unchecked((int)Convert.ToInt64(value))),
                RegistryValueKind.QWord => JsonValue.Create(Convert.ToInt64(value)),
                RegistryValueKind.MultiString => new JsonArray(((string[])value).Select(s => (JsonNode?)JsonValue.Create(s)).ToArray()),
                RegistryValueKind.Binary => JsonValue.Create(Convert.ToBase64String((byte[])value)),
                _ => JsonValue.Create(value.ToString()!),
            };
            JsonObject values = ReadValues();
            values.Remove(Find(values, name)?.GetPropertyName() ?? name ?? string.Empty);
            values[name ?? string.Empty] = valueKind is RegistryValueKind.String or RegistryValueKind.DWord or RegistryValueKind.MultiString
                ? data
                : new JsonObject { ["kind"] = valueKind.ToString(), ["value"] = data };
            WriteValues(values);
        }

        public void DeleteValue(string name) => DeleteValue(name, true);

        public void DeleteValue(string name, bool throwOnMissingValue)
        {
            JsonObject values = ReadValues();
            JsonNode? node = Find(values, name);
            if (node == null)
            {
                if (throwOnMissingValue)
                {
                    throw new ArgumentException($"No value exists with the name '{name}'.");
                }
                return;
            }
            values.Remove(node.GetPropertyName());
            WriteValues(values);
        }

        public void Flush()
        {
        }

        public void Close()
        {
        }

        /// <summary>
        /// Nothing is held open, because each call reads or writes the values file itself, so a
        /// disposed key still works here, unlike .NET, which throws ObjectDisposedException.
        /// </summary>
        public void Dispose()
        {
        }

        public override string ToString() => Name;

        private static JsonNode? Find(JsonObject values, string? name) =>
            values.FirstOrDefault(v => string.Equals(v.Key, name ?? string.Empty, StringComparison.OrdinalIgnoreCase)).Value;

        private static (RegistryValueKind Kind, JsonNode? Data) Typed(JsonNode node) => node switch
        {
            JsonObject o => (Enum.Parse<RegistryValueKind>(o["kind"]!.GetValue<string>(), true), o["value"]),
            JsonArray => (RegistryValueKind.MultiString, node),
            JsonValue v when v.TryGetValue(out string? _) => (RegistryValueKind.String, node),
            _ => (RegistryValueKind.DWord, node),
        };

        private JsonObject ReadValues()
        {
            string file = Path.Combine(Folder, ValuesFile);
            return File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file))!.AsObject() : new JsonObject();
        }

        private void WriteValues(JsonObject values)
        {
            Directory.CreateDirectory(Folder);
            string file = Path.Combine(Folder, ValuesFile);
            string temp = file + "." + Guid.NewGuid().ToString("N");
            File.WriteAllText(temp, values.ToJsonString(new System.Text.Json.JsonSerializerOptions { WriteIndented = true }));
            File.Move(temp, file, true);
        }
    }
}
