using System.Diagnostics;

namespace Shared
{
    /// <summary>
    /// Validates a process that connects to one of the product's pipes.
    /// </summary>
    internal class ClientValidator
    {
        /// <summary>
        /// A client is valid when its process runs and its executable file is found.
        /// </summary>
        /// <param name="processId">Process id of the client.</param>
        /// <param name="clientPath">Path of the client's executable, empty when not found.</param>
        internal bool IsClientValid(int processId, out string clientPath)
        {
            clientPath = string.Empty;
            try
            {
                using Process process = Process.GetProcessById(processId);
                // MainModule is null for some processes and throws Win32Exception when the process
                // cannot be inspected, for example when access is denied.
                clientPath = process.MainModule?.FileName ?? string.Empty;
                return !string.IsNullOrEmpty(clientPath) && File.Exists(clientPath);
            }
            catch (Exception ex) when (ex is ArgumentException or InvalidOperationException or System.ComponentModel.Win32Exception)
            {
                return false;
            }
        }
    }
}
