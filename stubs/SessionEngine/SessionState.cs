// Stand-in for the session engine's own record of a running session: what its client API (CcmSdk, RedirectionManager)
// reads and changes. Each session is a JSON file, <session id>.json, in the folder that OBROTRO_SESSION_DIR names
// (default ~/.obrotro/sessions); a session without a file has the engine's defaults.
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Obrotro.CCM.ClientLibrary;
using Obrotro.RedirectionManager;

namespace Obrotro.SessionEngine
{
    internal sealed class SessionState
    {
        public Dictionary<CCMSecurityOption, int> Security { get; set; } = new();

        public Dictionary<CCMIcaProfileStringOption, string> ProfileStrings { get; set; } = new();

        public UsbSettingsData Usb { get; set; } = new();

        public List<UsbDevice> UsbDevices { get; set; } = new();

        public InputSettingsData Input { get; set; } = new();

        public bool BackgroundEffect { get; set; }

        private static string Folder => Environment.GetEnvironmentVariable("OBROTRO_SESSION_DIR") is { Length: > 0 } dir
            ? dir
            : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".obrotro", "sessions");

        private static string FileOf(uint sessionId) => Path.Combine(Folder, $"{sessionId}.json");

        public static SessionState Load(uint sessionId)
        {
            string file = FileOf(sessionId);
            return File.Exists(file) ? JsonConvert.DeserializeObject<SessionState>(File.ReadAllText(file)) ?? new SessionState() : new SessionState();
        }

        /// <summary>Reads the session's state, lets <paramref name="change"/> alter it, and writes it back.</summary>
        public static void Update(uint sessionId, Action<SessionState> change)
        {
            SessionState state = Load(sessionId);
            change(state);
            Directory.CreateDirectory(Folder);
            File.WriteAllText(FileOf(sessionId), JsonConvert.SerializeObject(state, Formatting.Indented, new StringEnumConverter()));
        }
    }
}
