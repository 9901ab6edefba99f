using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using MeldeTo.CLI;
using QuaveLio.CLI;

namespace LibGacsClientService.Net
{
    // The GACS settings kept on this machine: every *.json file in DocumentsFolder is a GACS document, except
    // user-overrides.json, which holds the values the user set. A category names nested objects ("ICA Client\\DPI").
    public class GacsClientService : IGacsClientService
    {
        /// <summary>
        /// When this variable is set and non-empty, its folder replaces the default under local
        /// application data.
        /// </summary>
        public const string DirectoryVariable = "OBROTRO_GACS_DIR";
        public const string ErrorDomain = "GACS";
        public const int ErrorNoDocuments = 1;
        public const int ErrorSettingNotFound = 2;
        public const int ErrorWrongType = 3;
        public const int ErrorDocumentUnreadable = 4;
        public const string UserOverridesFile = "user-overrides.json";

        private static readonly GacsClientService s_sharedService = new GacsClientService();
        /// <summary>
        /// There is one lock per process; it does not order writers in other processes.
        /// </summary>
        private static readonly object s_overridesLock = new object();

        private sealed class Document
        {
            public GacsGetSettingDocumentTypeCLI Type;
            public JsonObject Root;
        }

        public static IGacsClientService SharedService() => s_sharedService;

        // OBROTRO_GACS_DIR, else <local application data>/Obrotro/GACS
        public static string DocumentsFolder
        {
            get
            {
                string folder = Environment.GetEnvironmentVariable(DirectoryVariable);
                return string.IsNullOrEmpty(folder)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Obrotro", "GACS")
                    : folder;
            }
        }

        public GacsGetSettingResultCLI<bool> GetBoolSetting(string category, string key, IGacsGetSettingOptionsCLI? options = null)
            => GetSetting<bool>(category, key);

        public GacsGetSettingResultCLI<int> GetIntSetting(string category, string key, IGacsGetSettingOptionsCLI? options = null)
            => GetSetting<int>(category, key);

        public GacsGetSettingResultCLI<string> GetStringSetting(string category, string key, IGacsGetSettingOptionsCLI? options = null)
            => GetSetting<string>(category, key);

        /// <summary>
        /// The hive becomes the top category: hive H, category C and attribute a read the path
        /// H\C\a.
        /// </summary>
        public GacsGetSettingResultCLI<bool> GetBoolSettingAttribute(string hive, string category, string attribute, IGacsGetSettingOptionsCLI? options = null)
            => GetSetting<bool>(hive + "\\" + category, attribute);

        public GacsGetSettingResultCLI<string> GetStringSettingAttribute(string hive, string category, string attribute, IGacsGetSettingOptionsCLI? options = null)
            => GetSetting<string>(hive + "\\" + category, attribute);

        public GacsAreSettingsOverridableResultCLI AreSettingsOverridableForCategory(string category, IGacsGetSettingOptionsCLI? options = null)
        {
            List<Document> documents = LoadDocuments(out IGalretiaErrorCLI? error);
            if (documents == null)
            {
                return GacsAreSettingsOverridableResultCLI.CreateError(error);
            }
            bool overridable = IsOverridable(documents, category, out GacsGetSettingDocumentTypeCLI documentType);
            return GacsAreSettingsOverridableResultCLI.CreateSuccess(new GacsSettingValueCLI<bool>(overridable, false, true, documentType));
        }

        public bool SetUserOverrideBool(string category, string key, bool value, IGacsGetSettingOptionsCLI? options, ref IGalretiaErrorCLI? error)
            => SetUserOverride(category, key, JsonValue.Create(value), ref error);

        public bool SetUserOverrideString(string category, string key, string value, IGacsGetSettingOptionsCLI? options, ref IGalretiaErrorCLI? error)
            => SetUserOverride(category, key, JsonValue.Create(value), ref error);

        public bool SetUserOverrideInt(string category, string key, int value)
        {
            IGalretiaErrorCLI? error = null;
            return SetUserOverride(category, key, JsonValue.Create(value), ref error);
        }

        public bool RemoveUserOverride(string category, string key, ref IGalretiaErrorCLI? error)
            => SetUserOverride(category, key, null, ref error);

        // The user's value where the category is overridable, else the first document (by file name) that holds the setting
        private GacsGetSettingResultCLI<T> GetSetting<T>(string category, string key)
        {
            // Documents are read from disk on every call; nothing is cached between calls.
            List<Document> documents = LoadDocuments(out IGalretiaErrorCLI? error);
            if (documents == null)
            {
                return GacsGetSettingResultCLI<T>.CreateError(error);
            }

            string[] path = SplitPath(category, key);
            JsonNode node = null;
            GacsGetSettingDocumentTypeCLI documentType = GacsGetSettingDocumentTypeCLI.Any;
            // The user's value is looked up only when the category is overridable; a value found
            // there keeps the document type Any.
            if (IsOverridable(documents, category, out _))
            {
                try
                {
                    node = Find(LoadUserOverrides(), path);
                }
                catch (JsonException e)
                {
                    return GacsGetSettingResultCLI<T>.CreateError(new GalretiaErrorCLI(ErrorDomain, ErrorDocumentUnreadable,
                        string.Format("The user overrides {0} are not valid JSON: {1}", UserOverridesFile, e.Message)));
                }
            }
            // Documents come in ordinal file-name order, and the first one that holds the path
            // wins.
            foreach (Document document in documents)
            {
                if (node != null)
                {
                    break;
                }
                node = Find(document.Root["settings"], path);
                documentType = document.Type;
            }

            if (node == null)
            {
                return GacsGetSettingResultCLI<T>.CreateError(new GalretiaErrorCLI(ErrorDomain, ErrorSettingNotFound,
                    string.Format("No GACS document holds the setting {0}\\{1}", category, key)));
            }
            // TryGetValue does not convert between JSON kinds, so an int setting stored as the
            // string "5" gives ErrorWrongType.
            if (node is not JsonValue value || !value.TryGetValue(out T settingValue))
            {
                return GacsGetSettingResultCLI<T>.CreateError(new GalretiaErrorCLI(ErrorDomain, ErrorWrongType,
                    string.Format("The setting {0}\\{1} is not a {2}: {3}", category, key, typeof(T).Name, node.ToJsonString())));
            }
            return GacsGetSettingResultCLI<T>.CreateSuccess(new GacsSettingValueCLI<T>(settingValue, false, true, documentType));
        }

        // A category is overridable unless a document says otherwise for it or for its top category
        private static bool IsOverridable(List<Document> documents, string category, out GacsGetSettingDocumentTypeCLI documentType)
        {
            // "ICA Client\DPI" has the top category "ICA Client"; a category without a backslash
            // is its own top category.
            string topCategory = category.Split('\\')[0];
            foreach (Document document in documents)
            {
                // Within one document, the exact category beats the top one, even when its entry
                // is not boolean. The first document with a boolean entry decides, and later
                // documents are not read.
                JsonNode overridable = document.Root["overridable"]?[category] ?? document.Root["overridable"]?[topCategory];
                if (overridable is JsonValue value && value.TryGetValue(out bool isOverridable))
                {
                    documentType = document.Type;
                    return isOverridable;
                }
            }
            documentType = GacsGetSettingDocumentTypeCLI.Any;
            return true;
        }

        private static List<Document> LoadDocuments(out IGalretiaErrorCLI? error)
        {
            error = null;
            string folder = DocumentsFolder;
            // A missing folder counts as no documents. user-overrides.json is left out whatever
            // its case, and "B.json" sorts before "a.json".
            string[] files = Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.json").Where(f => !string.Equals(Path.GetFileName(f), UserOverridesFile, StringComparison.OrdinalIgnoreCase)).OrderBy(f => f, StringComparer.Ordinal).ToArray()
                : Array.Empty<string>();
            if (files.Length == 0)
            {
                error = new GalretiaErrorCLI(ErrorDomain, ErrorNoDocuments, "No GACS documents are kept in " + folder);
                return null;
            }

            var documents = new List<Document>();
            foreach (string file in files)
            {
                JsonObject root;
                try
                {
                    // Only JsonException is caught here; one bad file fails the whole load, and
                    // read failures reach the caller.
                    root = JsonNode.Parse(File.ReadAllText(file)) as JsonObject;
                }
                catch (JsonException e)
                {
                    error = new GalretiaErrorCLI(ErrorDomain, ErrorDocumentUnreadable, string.Format("The GACS document {0} is not valid JSON: {1}", file, e.Message));
                    return null;
                }
                if (root == null)
                {
                    error = new GalretiaErrorCLI(ErrorDomain, ErrorDocumentUnreadable, string.Format("The GACS document {0} is not a JSON object", file));
                    return null;
                }
                // A missing documentType means Public; names match case-insensitively, and an
                // unknown name also falls back to Public.
                var type = Enum.TryParse((string)root["documentType"] ?? "Public", true, out GacsGetSettingDocumentTypeCLI t) ? t : GacsGetSettingDocumentTypeCLI.Public;
                documents.Add(new Document { Type = type, Root = root });
            }
            return documents;
        }

        private static JsonObject LoadUserOverrides()
        {
            string file = Path.Combine(DocumentsFolder, UserOverridesFile);
            lock (s_overridesLock)
            {
                // A missing file or a non-object root reads as no overrides, while invalid JSON
                // throws to the caller. The lock is re-entrant, so SetUserOverride can call this
                // while it holds the lock.
                return File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)) as JsonObject ?? new JsonObject() : new JsonObject();
            }
        }

        // A null value removes the user override
        private static bool SetUserOverride(string category, string key, JsonNode? value, ref IGalretiaErrorCLI? error)
        {
            string[] path = SplitPath(category, key);
            // The lock covers read, change and write, so two setters in this process cannot lose
            // each other's update.
            lock (s_overridesLock)
            {
                try
                {
                    JsonObject overrides = LoadUserOverrides();
                    JsonObject parent = overrides;
                    foreach (string name in path.Take(path.Length - 1))
                    {
                        // A non-object value on the path is replaced by an empty object, which
                        // drops that value.
                        if (parent[name] is not JsonObject child)
                        {
                            child = new JsonObject();
                            parent[name] = child;
                        }
                        parent = child;
                    }
                    if (value == null)
                        parent.Remove(path[path.Length - 1]);
                    else
                        parent[path[path.Length - 1]] = value;

                    Directory.CreateDirectory(DocumentsFolder);
                    string file = Path.Combine(DocumentsFolder, UserOverridesFile);
                    // Writing a temporary file and moving it over the old one replaces
                    // user-overrides.json whole instead of rewriting it in place.
                    File.WriteAllText(file + ".tmp", overrides.ToJsonString(new JsonSerializerOptions { WriteIndented = true }));
                    File.Move(file + ".tmp", file, true);
                    return true;
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is JsonException)
                {
                    error = new GalretiaErrorCLI(ErrorDomain, ErrorDocumentUnreadable, string.Format("The user override {0}\\{1} was not saved: {2}", category, key, e.Message));
                    return false;
                }
            }
        }

        /// <summary>
        /// Category "A\B" with key k gives ["A", "B", "k"]; an empty category gives a leading ""
        /// name.
        /// </summary>
        private static string[] SplitPath(string category, string key) => category.Split('\\').Append(key).ToArray();

        private static JsonNode Find(JsonNode node, string[] path)
        {
            foreach (string name in path)
            {
                // A missing name, a JSON null or a non-object step yields null, and null then
                // stays null to the end.
                node = (node as JsonObject)?[name];
            }
            return node;
        }
    }
}
