namespace CdfCollector
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using CtxUtility;

    /// <summary>
    /// A class that starts and stops a windows system event trace session
    /// </summary>
    public class CdfTracer
    {
        #region Fields

        /// <summary>
        /// Directory that holds the trace file
        /// </summary>
        private string mTraceDirPath;

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the event trace session name
        /// </summary>        
        public string TraceSessionName { get; private set; }

        /// <summary>
        /// Gets the path of the ctl file
        /// </summary>
        public string CtlFilePath { get; private set; }

        /// <summary>
        /// Gets the ETL file path in which the trace is collected
        /// </summary>        
        public string TraceFilePath { get; private set; }

        /// <summary>
        /// Gets the trace level used for logging
        /// </summary>        
        public Int16 LogLevel { get; private set; }

        /// <summary>
        /// Gets the size limit in MB for the log file
        /// </summary>        
        public int MaxSizeInMB { get; private set; }

        /// <summary>
        /// Gets a value whether trace is already running or not
        /// </summary>        
        public bool IsRunning { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new object of CdfTracer
        /// </summary>
        /// <param name="traceSessionName">a parameter of CdfTracer constructor</param>        
        public CdfTracer(string traceSessionName)
        {
            // Only the session name is set here; TraceFilePath, CtlFilePath and the trace
            // directory stay null, so of the public methods only Stop has what it needs.
            TraceSessionName = traceSessionName;
            LogLevel = 5;
            MaxSizeInMB = 1000;
        }

        /// <summary>
        /// Creates a new object of CdfTracer
        /// </summary>        
        /// <param name="traceFilePath">a parameter of CdfTracer constructor</param>
        /// <param name="ctlFilePath">a parameter of CdfTracer constructor</param>
        /// <param name="traceSessionName">a parameter of CdfTracer constructor</param>
        public CdfTracer(string traceFilePath, string traceSessionName, string ctlFilePath)
            : this(traceFilePath, traceSessionName, ctlFilePath,
            5, 1000)
        {
        }

        /// <summary>
        /// Creates a new object of CdfTracer
        /// </summary>        
        /// <param name="traceFilePath">a parameter of CdfTracer constructor</param>
        /// <param name="traceSessionName">a parameter of CdfTracer constructor</param>
        /// <param name="ctlFilePath">a parameter of CdfTracer constructor</param>
        /// <param name="logLevel">a parameter of CdfTracer constructor</param>
        /// <param name="logSizeInMB">a parameter of CdfTracer constructor</param>
        public CdfTracer(string traceFilePath, string traceSessionName,
            string ctlFilePath, Int16 logLevel, int logSizeInMB)
        {
            TraceSessionName = traceSessionName;
            CtlFilePath = ctlFilePath;
            TraceFilePath = traceFilePath;
            // The directory is fixed at construction, e.g. "C:\logs\cdf.etl" gives "C:\logs";
            // changing TraceFilePath later would not move it.
            this.mTraceDirPath = Path.GetDirectoryName(TraceFilePath);
            LogLevel = logLevel;
            MaxSizeInMB = logSizeInMB;
            IsRunning = false;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A Trace session starts collecting a user-mode event trace.
        /// A user-mode event trace provider must set the enable level of its events.
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            bool result = false;
            // Stop runs first so a session of the same name is torn down before the checks below.
            // When no such session exists it logs an error and returns false, which is expected
            // here and ignored.
            try
            {
                //if already session is running, stop that session
                Stop();

                Utility.TraceLine(System.Reflection.MethodBase.GetCurrentMethod().Name, "CDF Trace starting");

                //check if trace file is in use by other session, if yes then return exception                
                string jobname = "";
                // Runs after Stop so this session's own earlier registration no longer counts. The
                // match is a case-insensitive prefix, so "C:\t\a" also matches a session writing
                // "C:\t\a.etl".
                if (TraceSessionUtils.CheckTraceFileNameInUse(TraceFilePath, out jobname))
                {
                    Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                        "Trace File name {0} is already in use by {1}", TraceFilePath, jobname);
                    return false;
                }

                //create etl log dir
                Directory.CreateDirectory(this.mTraceDirPath);
                // CreateDirectory throws on a bad path or missing rights; that lands in the catch
                // below and returns false.
                if (!Directory.Exists(this.mTraceDirPath))
                {
                    Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                        "Trace Directory can not be created.");
                    return false;
                }

                //delete if trace file exists                
                if (File.Exists(TraceFilePath))
                {
                    Utility.TraceLine(System.Reflection.MethodBase.GetCurrentMethod().Name, "Trace file exists");
                    // Clears any earlier trace so logman starts a new file. A locked file makes
                    // Delete throw, and Start returns false.
                    File.Delete(TraceFilePath);
                }

                Dictionary<string, Guid> guidsDict;
                // An explicit CTL file is used only if it exists; otherwise providers from every
                // CTL file in the install folder are merged.
                if (!string.IsNullOrEmpty(this.CtlFilePath) && File.Exists(this.CtlFilePath))
                {
                    guidsDict = LogCollectorUtils.ReadCtxCtlFile(this.CtlFilePath);
                }
                else
                {
                    Utility.TraceLine(System.Reflection.MethodBase.GetCurrentMethod().Name,
                        "No explicit CTL file; reading merged providers from all installed CTL files.");
                    guidsDict = LogCollectorUtils.ReadAllCtlProviders();
                }

                // With no providers there is nothing to enable, so no session is created.
                if (guidsDict.Count == 0)
                {
                    Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                        "Number of Trace Provider module detected in CTL file is {0}", 0);
                    return false;
                }
                
                // The provider file always goes to the same per-user path and is overwritten on
                // each start.
                string moduleDefFile = LogCollectorUtils.GetCdfCollectorCtlOutputPath();
                moduleDefFile = LogCollectorUtils.CreateModuleDefFile(guidsDict, this.LogLevel, moduleDefFile);
                result = Start(this.TraceSessionName, moduleDefFile);

                // IsRunning is set only on success. On failure it keeps whatever value Stop left.
                if (result)
                {
                    Utility.TraceLine(System.Reflection.MethodBase.GetCurrentMethod().Name, "CDF trace collection started");
                    IsRunning = true;
                }
            }
            catch (Exception e)
            {
                // Any exception is reported as failure and leaves IsRunning unchanged.
                Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name, e.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Stop and delete the trace session
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            bool result = false;
            // Existence is read from the registry and matches either the plain name or
            // "autosession\" plus the name.
            bool jobExists = TraceSessionUtils.TraceJobExists(this.TraceSessionName);
            string autoSession = @"autosession\" + this.TraceSessionName;
            
            // When no session is found, the method returns false and IsRunning is not touched.
            if (jobExists)
            {
                Utility.TraceLine(System.Reflection.MethodBase.GetCurrentMethod().Name, "CDF Trace collection stopping");

                string logmanPath = Utility.GetLogmanAppPath();
                if (string.IsNullOrEmpty(logmanPath))
                {
                    Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                        "Logman application path is not retrieved.");
                    return false;
                }

                // On Vista or later there are two jobs: the registered autosession and the live
                // "-ets" session. Each is removed in turn, and logman errors are only logged.
                if (QuaveLio.IsWinVistaOrHigher())
                {
                    string strResult = QuaveLio.LaunchProcess(logmanPath, "delete " + autoSession, true, false);
                    if (!String.IsNullOrEmpty(strResult))
                    {
                        Utility.TraceLine(System.Reflection.MethodBase.GetCurrentMethod().Name,
                            "Delete Error Message1: " + strResult);
                    }

                    strResult = QuaveLio.LaunchProcess(logmanPath, "stop " + this.TraceSessionName + " -ets", true, false);
                    if (!String.IsNullOrEmpty(strResult))
                    {
                        Utility.TraceLine(System.Reflection.MethodBase.GetCurrentMethod().Name,
                            "Stop Error Message: " + strResult);
                    }

                    System.Threading.Thread.Sleep(1000);

                    strResult = QuaveLio.LaunchProcess(logmanPath, "delete " + this.TraceSessionName + " -ets", true, false);
                    if (!String.IsNullOrEmpty(strResult))
                    {
                        Utility.TraceLine(System.Reflection.MethodBase.GetCurrentMethod().Name,
                            "Delete Error Message2: " + strResult);
                    }
                }
                else
                {
                    // Here only the autosession job exists, so it is stopped and then deleted.
                    string strResult = QuaveLio.LaunchProcess(logmanPath, "stop " + autoSession, true, false);
                    if (!String.IsNullOrEmpty(strResult))
                    {
                        Utility.TraceLine(System.Reflection.MethodBase.GetCurrentMethod().Name, "Stop Error Message: " + strResult);
                    }

                    System.Threading.Thread.Sleep(1000);

                    strResult = QuaveLio.LaunchProcess(logmanPath, "delete " + autoSession, true, false);
                    if (!String.IsNullOrEmpty(strResult))
                    {
                        Utility.TraceLine(System.Reflection.MethodBase.GetCurrentMethod().Name,
                            "Delete Error Message: " + strResult);
                    }
                }

                IsRunning = false;
                Utility.TraceLine(System.Reflection.MethodBase.GetCurrentMethod().Name, "CDF Trace collection stopped");
                // True once a session was found, even if some logman calls reported errors.
                result = true;
            }
            else
            {
                Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                    "Trace session {0} doesn't exist", this.TraceSessionName);
            }
            return result;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Starts a user-mode event trace session with a module definition file.
        /// A user-mode event trace provider must set the enable level of its events.
        /// </summary>
        /// <param name="traceSessionName">event trace session name</param>
        /// <param name="moduleDefFile">path to a file containing list of guids.</param>
        /// <returns>true if there is successful creation of event trace session, else yields false.</returns>
        private bool Start(string traceSessionName, string moduleDefFile)
        {
            string traceAutoSession = @"autosession\" + traceSessionName;
            // On every failure below, the provider file is left in place; it is deleted only after
            // all create calls succeed.
            if (!File.Exists(moduleDefFile))
            {
                Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                    "Module definition file doesn't exist.");
                return false;
            }

            // The autosession job created below is a circular binary trace capped at MaxSizeInMB
            // (1000 by default), with 32 KB buffers and a 10-second flush. It is scheduled from
            // now until 9999 days from now.
            string logmanPath = Utility.GetLogmanAppPath();
            if (string.IsNullOrEmpty(logmanPath))
            {
                Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                    "Logman application path is not retrieved.");
                return false;
            }

            //autosession is session-less representation
            string strResult = QuaveLio.LaunchProcess(logmanPath,
                string.Format("create trace -n {0} -f bincirc --v -max {1} -pf \"{2}\" -o \"{3}\" -bs 32 -ft 10 -b \"{4}\" -e \"{5}\"",
                traceAutoSession, this.MaxSizeInMB, moduleDefFile, this.TraceFilePath, DateTime.Now, DateTime.Now + TimeSpan.FromDays(9999)), true, false);

            //check for errors
            if (!String.IsNullOrEmpty(strResult))
            {
                // Any text from LaunchProcess means logman failed, so no live session is
                // attempted.
                Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                    "Logman Create autosession job failed, Error: " + strResult);
                return false;
            }

            //create an realtime job for vista or higher
            if (QuaveLio.IsWinVistaOrHigher())
            {
                //check system session
                strResult = QuaveLio.LaunchProcess(logmanPath, 
                    string.Format("create trace -ets -n {0} -f bincirc -max {1} -pf \"{2}\" -o \"{3}\" -bs 32 -ft 10",
                    traceSessionName, this.MaxSizeInMB, moduleDefFile, TraceFilePath), true, false);
                // If this fails, the autosession job created above stays registered.
                if (!String.IsNullOrEmpty(strResult))
                {
                    Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                        "Logman Create job failed, Error: " + strResult);
                    return false;
                }
            }

            //delete module definition file
            File.Delete(moduleDefFile);
            return true;
        }

        #endregion
    }
}
