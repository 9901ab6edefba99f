using Obrotro.Diagnostics.Tracing;

namespace Obrotro.Settings.InSessionSettingsProvider
{
    /// <summary>The provider's trace module.</summary>
    internal sealed class MyTraceModuleInstaller : TraceModuleInstaller
    {
        /// <summary>
        /// Also the name of the TraceSource that TraceModule creates for this provider.
        /// </summary>
        public override string ModuleName => "Obrotro.Settings.InSessionSettingsProvider";
    }
}
