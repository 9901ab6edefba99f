using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>Names the trace module of a component; the component's installer derives from it.</summary>
    public abstract class TraceModuleInstaller
    {
        public abstract string ModuleName { get; }
    }

    /// <summary>Writes a module's trace messages through a .NET <see cref="TraceSource"/> named after the module.</summary>
    public static class TraceModule<T> where T : TraceModuleInstaller, new()
    {
        /// <summary>
        /// There is one source per module type, created on first use of TraceModule&lt;T&gt;. At
        /// the Information level, Verbose events are dropped.
        /// </summary>
        private static readonly TraceSource Source = new(new T().ModuleName, SourceLevels.Information);

        public static void TraceError(string location, string format, params object[] args) => Write(TraceEventType.Error, location, format, args);

        public static void TraceInformation(string location, string format, params object[] args) => Write(TraceEventType.Information, location, format, args);

        /// <summary>
        /// The event id is always 0, and the location comes before the message, e.g.
        /// "Provider.cs(42) Load: started".
        /// </summary>
        private static void Write(TraceEventType type, string location, string format, object[] args)
        {
            // A message without arguments is written as it is: it may hold braces (JSON).
            Source.TraceEvent(type, 0, "{0}: {1}", location, args.Length == 0 ? format : string.Format(format, args));
        }
    }

    /// <summary>Trace context helpers.</summary>
    public static class TC
    {
        /// <summary>The caller's location (file, line and member) for a trace message.</summary>
        public static string _L([CallerFilePath] string file = "", [CallerLineNumber] int line = 0, [CallerMemberName] string member = "") =>
            $"{Path.GetFileName(file.Replace('\\', '/'))}({line}) {member}";
    }
}
