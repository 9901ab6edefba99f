// Stand-in for the session engine's client library Obrotro.CCM.ClientLibrary (CcmSdk): the security settings and
// ICA profile strings of a running session, kept in the session's state file (see SessionState.cs).
using Obrotro.SessionEngine;

namespace Obrotro.CCM.ClientLibrary
{
    public enum CCMSecurityOption
    {
        LocalFiles,
        WTWAIN,
        WACamMicAudio,
    }

    public enum CCMIcaProfileStringOption
    {
        WindowTitle,
        ClientAudioSessionName,
    }

    public static class CcmSdk
    {
        public static void Initialize() { }

        public static void Release() { }

        public static void GetSecuritySettings(uint sessionId, CCMSecurityOption option, out int value)
        {
            value = SessionState.Load(sessionId).Security.GetValueOrDefault(option);
        }

        public static void SetSecuritySettings(uint sessionId, CCMSecurityOption option, int value)
        {
            SessionState.Update(sessionId, state => state.Security[option] = value);
        }

        public static void GetIcaProfileString(uint sessionId, CCMIcaProfileStringOption option, out string? value)
        {
            value = SessionState.Load(sessionId).ProfileStrings.GetValueOrDefault(option);
        }
    }
}
