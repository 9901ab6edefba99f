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
        private static int _references;

        public static void Initialize() => Interlocked.Increment(ref _references);

        public static void Release() => Interlocked.Decrement(ref _references);

        public static void GetSecuritySettings(uint sessionId, CCMSecurityOption option, out int value)
        {
            CheckInitialized();
            value = SessionState.Load(sessionId).Security.GetValueOrDefault(option);
        }

        public static void SetSecuritySettings(uint sessionId, CCMSecurityOption option, int value)
        {
            CheckInitialized();
            SessionState.Update(sessionId, state => state.Security[option] = value);
        }

        public static void GetIcaProfileString(uint sessionId, CCMIcaProfileStringOption option, out string? value)
        {
            CheckInitialized();
            value = SessionState.Load(sessionId).ProfileStrings.GetValueOrDefault(option);
        }

        private static void CheckInitialized()
        {
            if (Volatile.Read(ref _references) <= 0)
            {
                throw new InvalidOperationException("CcmSdk is not initialized.");
            }
        }
    }
}
