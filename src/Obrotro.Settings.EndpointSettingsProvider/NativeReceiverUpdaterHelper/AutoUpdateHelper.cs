/*
 * Starts an update check in one of two ways, chosen by NativeUpdaterHelper.IsPreviousAdminInstall.
 * After a previous admin install it sends one JSON CheckForUpdates line over a local named pipe to
 * the updater service, reads one JSON line back and takes the exit code from it, answering an
 * installation-status reply with a Disconnect line before the pipe is disposed. Otherwise the
 * native helper copies the updater binaries to a temporary folder, and the updater executable is
 * launched from there with the systray argument. Exceptions in the pipe and launch steps are
 * logged through WriteUILog and not rethrown; on the pipe path they become ExitCode.UPDATE_ERROR.
 */
using System;
using System.Diagnostics;
using System.IO.Pipes;
using System.IO;
using System.Text;
using UpdaterServiceUtility.Models;
using Newtonsoft.Json;

namespace NativeReceiverUpdaterHelper
{
    public class AutoUpdateHelper : IAutoUpdateHelper
    {
        /// <summary>
        /// Triggers the updater service/exe to download and install the updates
        /// </summary>
        public void CheckForUpdatesUtil()
        {
            // The uint that CheckForUpdates returns is discarded here, so a caller of this method
            // learns of a failed check only from the log.
            if (NativeUpdaterHelper.IsPreviousAdminInstall()) {
                CheckForUpdates();
            }
            else
            {
                // Buffer with capacity 260 handed to the native copy; after a zero return its text
                // is used as the folder to launch the updater from.
                var tempPath = new StringBuilder("", 260);
                // Any non-zero return counts as failure and ends the method before a launch is
                // attempted.
                if (NativeUpdaterHelper.CopyAUBinariesToTempLoc(tempPath) != 0)
                {
                    NativeUpdaterHelper.WriteUILog("Copying the updater to the temp location failed; updater not started.");
                    return;
                }
                AdminCheckForUpdates(tempPath.ToString());
            }
        }
        /// <summary>
        /// Returns the exit code reported by the service, or UPDATE_ERROR if building or
        /// serializing the request throws; UpdateFilePath is left null and Newtonsoft.Json writes
        /// it as null by default.
        /// </summary>
        public uint CheckForUpdates()
        {
            try
            {
                UpdateMessage updateMsg = new UpdateMessage()
                {
                    MessageType = MessageType.CheckForUpdates
                };

                var serializedString = JsonConvert.SerializeObject(updateMsg);
                return CommunicateWithUpdaterService(serializedString);
            }
            catch (Exception ex)
            {
                NativeUpdaterHelper.WriteUILog($"Error occurred while triggering update validation and installation {ex}");
                return (uint)ExitCode.UPDATE_ERROR;
            }
        }

        /// <summary>
        /// Starts the copied updater and returns without waiting for it, so no exit code reaches
        /// the caller and a failed start shows up only in the log.
        /// </summary>
        public void AdminCheckForUpdates(string tempLocPath)
        {
            try
            {
                Process updaterProcess = new Process();
                updaterProcess.StartInfo.FileName = System.IO.Path.Combine(tempLocPath, Constants.UpdaterExe);
                updaterProcess.StartInfo.Arguments = Constants.CmdLineArgsFromSystray;
                updaterProcess.StartInfo.UseShellExecute = true;
                NativeUpdaterHelper.WriteUILog($"Starting Updater with cmdLineArgs: {Constants.CmdLineArgsFromSystray}");
                updaterProcess.Start();
            }
            catch (Exception ex)
            {
                NativeUpdaterHelper.WriteUILog($"Error occured while starting updater process {ex}");
            }
        }

        private uint CommunicateWithUpdaterService(string serializedUpdateMessage)
        {
            NamedPipeClientStream updaterServiceClient = null;
            try
            {
                updaterServiceClient = new NamedPipeClientStream(Constants.NamedPipeServerName, Constants.UpdaterServicePipeName, PipeDirection.InOut);
                // Waits at most UpdaterToServiceTimeoutPeriod, 5000 ms; if no service pipe is
                // listening by then Connect throws, and the catch below turns that into
                // UPDATE_ERROR.
                updaterServiceClient.Connect(Constants.UpdaterToServiceTimeoutPeriod);
                // ReadMode can be set only on a connected pipe, so this must stay after Connect;
                // message mode is applied only on Windows.
                if (OperatingSystem.IsWindows()) updaterServiceClient.ReadMode = PipeTransmissionMode.Message;
                NativeUpdaterHelper.WriteUILog($"connecting to pipe: {Constants.UpdaterServicePipeName}");
                StreamWriter serverWriter = new StreamWriter(updaterServiceClient);
                StreamReader serverReader = new StreamReader(updaterServiceClient);

                serverWriter.WriteLine(serializedUpdateMessage);
                // StreamWriter buffers, so without Flush the request could stay in memory while
                // ReadLine below waits for a reply that never comes.
                serverWriter.Flush();
                NativeUpdaterHelper.WriteUILog($"Message sent to pipe - {Constants.UpdaterServicePipeName}: {serializedUpdateMessage}");

                return IsUpdateInstallationTriggered(serverReader, serverWriter);
            }
            catch (Exception ex)
            {
                NativeUpdaterHelper.WriteUILog($"Communication with updater service failed: {ex}");
                NativeUpdaterHelper.WriteUILog("Make sure GALRIZO Updater Service is up and running.");
                return (uint)ExitCode.UPDATE_ERROR;
            }
            finally
            {
                updaterServiceClient?.Dispose();
                NativeUpdaterHelper.WriteUILog($"Named pipe client resources disposed off successfully.");
            }
        }
        private uint IsUpdateInstallationTriggered(StreamReader reader, StreamWriter writer)
        {
            uint exitCode = (uint)ExitCode.UPDATE_ERROR;
            string serializedMsgFromService = reader.ReadLine();
            // ReadLine returns null when the service closes the pipe without replying; null, empty
            // and whitespace-only replies all end here with UPDATE_ERROR.
            if (String.IsNullOrWhiteSpace(serializedMsgFromService))
            {
                NativeUpdaterHelper.WriteUILog("Updater Service got disconnected or crashed.");
                return exitCode;
            }

            NativeUpdaterHelper.WriteUILog($"Message received from updater service as response of trigger update installation: {serializedMsgFromService}");
            try
            {
                // Parsed first as the base NamedPipeMessage only to read MessageType, then again
                // as the concrete type; a reply of JSON null leaves obj null, and the resulting
                // exception is caught below.
                NamedPipeMessage obj = JsonConvert.DeserializeObject<NamedPipeMessage>(serializedMsgFromService);
                if (obj.MessageType.Equals(MessageType.InstallationTriggerStatus))
                {
                    // For example, a reply of type InstallationTriggerStatus with ExitCode 0 makes
                    // the method return 0; any type other than this one keeps the UPDATE_ERROR
                    // default.
                    InstallationMessage message = JsonConvert.DeserializeObject<InstallationMessage>(serializedMsgFromService);
                    exitCode = message.ExitCode;
                    // Written while the pipe is still open; the finally block in
                    // CommunicateWithUpdaterService disposes the client only after this returns.
                    SendDisconnectMessage(writer);
                }
                else if (obj.MessageType.Equals(MessageType.Error))
                {
                    exitCode = (uint)ExitCode.UPDATE_ERROR;
                }
            }
            catch (Exception ex)
            {
                NativeUpdaterHelper.WriteUILog($"Response of trigger update message parsing failed: {ex}");
                exitCode = (uint)ExitCode.UPDATE_ERROR;
            }
            NativeUpdaterHelper.WriteUILog($"Update installation triggered by updater service: {exitCode}");
            return exitCode;
        }

        /// <summary>
        /// An exception here is logged and swallowed, so the exit code already read from the reply
        /// still stands.
        /// </summary>
        private void SendDisconnectMessage(StreamWriter writer)
        {
            try
            {
                NamedPipeMessage disconnectMessage = new NamedPipeMessage()
                {
                    MessageType = MessageType.Disconnect
                };
                string serializedData = JsonConvert.SerializeObject(disconnectMessage);
                writer.WriteLine(serializedData);
                writer.Flush();
                NativeUpdaterHelper.WriteUILog($"Disconnect message sent to updater service: {serializedData}");
            }
            catch (Exception ex)
            {
                NativeUpdaterHelper.WriteUILog($"Disconnect message sending to updater service failed: {ex}");
            }
        }
    }
}
