/*
 * Forwards each log-level call to a wrapped managed logger and owns a native shared-pointer
 * handle. Every Log method checks the wrapped logger for null first. ReleaseNative sets it to
 * null, so log calls arriving after Dispose are dropped instead of throwing. ReleaseNative also
 * releases the shared pointer and frees its handle when one is present.
 */
using System;

namespace QuaveLio.CLI
{
    public class QuaveLioLoggerDelegateCLI : IQuaveLioLoggerDelegateCLI, IDisposable
    {
        /// <summary>
        /// Null when constructed with null or after ReleaseNative, and in both cases every Log
        /// method does nothing.
        /// </summary>
        private IQuaveLioLoggerDelegateCLI m_managedLogger;
        /// <summary>
        /// Released and then freed together in ReleaseNative, and reset to null so that a second
        /// release skips both steps.
        /// </summary>
        private unsafe std.LoggerAdapterSharedPtr* m_nativeAdapter;

        public QuaveLioLoggerDelegateCLI(IQuaveLioLoggerDelegateCLI managedLogger)
        {
            m_managedLogger = managedLogger;
        }

        /// <summary>
        /// The methods are virtual, so a subclass can replace a level and bypass the forwarding and
        /// null check.
        /// </summary>
        public virtual void LogFatal(string fileName, string functionName, string message, uint lineNumber)
        {
            if (m_managedLogger != null)
            {
                m_managedLogger.LogFatal(fileName, functionName, message, lineNumber);
            }
            // Keeps this wrapper reachable until the forwarded call returns.
            GC.KeepAlive(this);
        }

        public virtual void LogError(string fileName, string functionName, string message, uint lineNumber)
        {
            if (m_managedLogger != null)
            {
                m_managedLogger.LogError(fileName, functionName, message, lineNumber);
            }
            GC.KeepAlive(this);
        }

        public virtual void LogWarning(string fileName, string functionName, string message, uint lineNumber)
        {
            if (m_managedLogger != null)
            {
                m_managedLogger.LogWarning(fileName, functionName, message, lineNumber);
            }
            GC.KeepAlive(this);
        }

        public virtual void LogInfo(string fileName, string functionName, string message, uint lineNumber)
        {
            if (m_managedLogger != null)
            {
                m_managedLogger.LogInfo(fileName, functionName, message, lineNumber);
            }
            GC.KeepAlive(this);
        }

        public virtual void LogVerbose(string fileName, string functionName, string message, uint lineNumber)
        {
            if (m_managedLogger != null)
            {
                m_managedLogger.LogVerbose(fileName, functionName, message, lineNumber);
            }
            GC.KeepAlive(this);
        }

        public virtual void LogAOL(string fileName, string functionName, string message, uint lineNumber)
        {
            if (m_managedLogger != null)
            {
                m_managedLogger.LogAOL(fileName, functionName, message, lineNumber);
            }
            GC.KeepAlive(this);
        }

        private unsafe void ReleaseNative()
        {
            if (m_nativeAdapter != null)
            {
                // The shared pointer is released before its handle memory is freed, because the
                // release reads that memory.
                NativeModule.ReleaseSharedPtr((std.LoggerAdapterPtrBase*)m_nativeAdapter);
                NativeModule.delete(m_nativeAdapter, 8u);
                m_nativeAdapter = null;
            }
            // Cleared even when no native handle existed, which turns later log calls into no-ops.
            m_managedLogger = null;
        }

        private void Destroy()
        {
            ReleaseNative();
        }

        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Either value of disposing ends in ReleaseNative.
            if (disposing)
            {
                ReleaseNative();
            }
            else
            {
                ReleaseNative();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
            System.GC.KeepAlive(this);
        }
    }
}
