/*
 * Command-line entry point that checks QuaveLio.IsAdministrator, then either stops or starts a
 * trace session through CdfTracer. The outcome is reported through the process exit code: 0 on
 * success, and -1 on any failure or when help is shown. A static constructor hooks assembly
 * resolution so that dependent assemblies can be loaded from manifest resources embedded in this
 * executable. When options are omitted, /start falls back to the default session name, an output
 * file under LogCollectorUtils.GetCdfCollectorOutputDir, level 16 and size 1000.
 */
namespace CdfCollector
{
    using System;
    using CtxUtility;
    using System.IO;
    using System.Reflection;

    using Shared;
    using System.Diagnostics;

    internal class CdfCollectorApp
    {
        /// <summary>
        /// Used by both /start and /stop when /session is missing or empty, so a bare /start and a
        /// bare /stop address the same session.
        /// </summary>
        private const string defaultSession = "Obrotro-Receiver-Log";
        /// <summary>
        /// File name that GetCDFLogFilePath joins to the output directory when /output is absent.
        /// </summary>
        private const string outputETLFileName = "RcvrLogs.etl";

        static CdfCollectorApp()
        {
            // The handler is registered on first use of the class, which places it before Main's
            // body runs, so later loads of dependent assemblies can reach it.
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
        }

        /// <summary>
        /// Resolves assemblies embedded as manifest resources.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        /// <returns></returns>
        public static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            ////Takin the short name e.g. CtxUtility.dll
            string dllName = new AssemblyName(args.Name).Name + ".dll";
            Assembly curAssembly = Assembly.GetExecutingAssembly();
            string resourceName = string.Empty;

            foreach (string name in curAssembly.GetManifestResourceNames())
            {
                // Matches on the resource name's suffix, so a name with a namespace prefix still
                // matches a short name such as CtxUtility.dll. The loop doesn't stop at the first
                // hit, so when several names match, the last one listed is used.
                if (name.CustomEndsWith(dllName, StringComparison.Ordinal))
                resourceName = name;
            }

            // Returning null tells the runtime that this handler couldn't supply the assembly, and
            // the normal load failure follows.
            if (string.IsNullOrEmpty(resourceName))           
                return  null;

            using (Stream stream = curAssembly.GetManifestResourceStream(resourceName))
            {
                byte[] pBytes = new byte[stream.Length];
                stream.Read(pBytes, 0, pBytes.Length);
                // Loads the assembly from the raw resource bytes rather than from a file path.
                return Assembly.Load(pBytes);
            }
        }

        /// <summary>
        /// Print command line options that can be used with CdfCollector
        /// </summary>
        private static void DisplayHelp()
        {
            Console.WriteLine("Usage:");
            Console.WriteLine("   CdfCollector [/start | /stop] [options]");
            Console.WriteLine();
            Console.WriteLine("Verbs:");            
            Console.WriteLine("   /start            Starts a new event trace session with specified parameters");
            Console.WriteLine("   /stop             Stop and delete an existing event trace session");
            Console.WriteLine();
            Console.WriteLine("Options (start):");
            Console.WriteLine("   /session <session name>   Event trace session name");
            Console.WriteLine("   /level <trace level>      Trace level");
            Console.WriteLine("   /size <size>              Specify the max log file size");
            Console.WriteLine("   /ctl <path>               Specify the ctl file path that contains trace guids.");
            Console.WriteLine("   /output <path>            Specify the output trace file path.");
            Console.WriteLine();
            Console.WriteLine("Options (stop):");
            Console.WriteLine("   /session:<session name>   Event trace session name");            
        }

        /// <summary>
        /// Entry point to the program
        /// </summary>
        /// <param name="args">command line arguments.</param>
        public static void Main(string[] args)
        {
            //return code.
            int returnCode = 0;
            // Runs before any argument parsing; if it fails, the process exits with -1 and does
            // nothing else.
            if (!QuaveLio.IsAdministrator())
            {
                Console.WriteLine("ERROR! Admin rights are required to run this application.");
                Environment.ExitCode = -1;
                return;
            }

            CommandLineDictionary parameters = new CommandLineDictionary(args);
            // /stop is tested before /start, so a command line holding both verbs only stops.
            if (parameters.ContainsKey("stop"))
            {
                string traceSessionName = parameters.GetValue("session");
                if (String.IsNullOrEmpty(traceSessionName))
                {
                    traceSessionName = defaultSession;
                }

                if (!String.IsNullOrEmpty(traceSessionName))
                {
                    // The single-argument constructor leaves the file paths unset, which is enough
                    // here because Stop works from the session name alone.
                    CdfTracer tracer = new CdfTracer(traceSessionName);
                    if (!tracer.Stop())
                    {
                        returnCode = -1;
                    }
                }
                else
                {
                    Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                        "Trace session name must be provided with /stop parameter.");
                    returnCode = -1;
                }
            }
            else if (parameters.ContainsKey("start"))
            {                                
                string traceSessionName = parameters.GetValue("session");
                if (String.IsNullOrEmpty(traceSessionName))
                {
                    traceSessionName = defaultSession;
                }

                string logFilepath = parameters.GetValue("output");
                if (String.IsNullOrEmpty(logFilepath))
                {
                    // GetCDFLogFilePath returns null if the directory can't be prepared; that null
                    // then fails the check below and is reported as invalid parameters.
                    logFilepath = GetCDFLogFilePath();
                }

                string ctlFilePath = parameters.GetValue("ctl");

                // A missing option parses the default string, while a present but unparsable value
                // fails. For example, /level abc, or /level 40000 (above Int16's 32767), sets
                // numbersValid to false. The &= keeps a failed level from being masked by a valid
                // size.
                bool numbersValid = Int16.TryParse(parameters.GetValue("level") ?? "16", out short logLevel);
                numbersValid &= Int32.TryParse(parameters.GetValue("size") ?? "1000", out int maxFileSizeInMB);
                if (numbersValid && !String.IsNullOrEmpty(traceSessionName) && !String.IsNullOrEmpty(logFilepath))
                {
                    CdfTracer tracer = new CdfTracer(logFilepath, traceSessionName, ctlFilePath, logLevel, maxFileSizeInMB);
                    if (!tracer.Start())
                    {
                        returnCode = -1;
                    }
                }
                else
                {
                    Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                        "Invalid parameters. Use /help or /? for options.");
                    returnCode = -1;
                }
            }
            else
            {
                // No verb prints usage, and the process still exits with -1.
                DisplayHelp();
                returnCode = -1;
            }
            Environment.ExitCode = returnCode;
        }

        private static string GetCDFLogFilePath()
        {
            try
            {
                // Any exception from getting or creating the directory is logged below and makes
                // this method return null instead of a path.
                string failureLocation = LogCollectorUtils.GetCdfCollectorOutputDir();

                if (!Directory.Exists(failureLocation))
                    Directory.CreateDirectory(failureLocation);

                return Path.Combine(failureLocation, outputETLFileName);
            }
            catch (Exception e)
            {
                Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message);
            }
            return null;
        }
    }
}
