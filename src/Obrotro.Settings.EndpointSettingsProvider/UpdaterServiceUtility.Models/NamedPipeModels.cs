/*
 * Defines the message shapes for the updater pipe. NamedPipeMessage carries only MessageType, and
 * each subclass adds one public field that Newtonsoft.Json serializes by default, so a receiver
 * can parse the base type first to choose the concrete one.
 */
using System;

namespace UpdaterServiceUtility.Models
{
    /// <summary>
    /// Named Pipe Message
    /// </summary>
    public class ProcessCMD : NamedPipeMessage
    {
        public string CommandLine;
    }

    public class UpdateMessage : NamedPipeMessage
    {
        public string UpdateFilePath;
    }
    public class PluginIdsList : NamedPipeMessage
    {
        public string[] PluginIds;
    }

    public class InstallationMessage : NamedPipeMessage
    {
        public uint ExitCode;
    }

    public class ProcessWaitInstruction : NamedPipeMessage
    {
        /// <summary>
        /// A string rather than a bool, defaulting to "false".
        /// </summary>
        public String ProcessWait = "false";
    }

    public class NamedPipeMessage
    {
        public MessageType MessageType;
    }
}
