/*
 * Locates logman.exe under %SYSTEMROOT% and parses GUID strings written with commas. It also
 * writes messages to standard output or standard error, each prefixed with the calling function's
 * name.
 */
namespace CdfCollector
{
    using System;
    using System.IO;

    /// <summary>
    /// Provide utility methods
    /// </summary>
    public class Utility
    {
        #region Public Methods
        /// <summary>
        /// Gets the path of logman application
        /// </summary>
        /// <returns></returns>
        public static string GetLogmanAppPath()
        {
            //expand environment systemroot variable
            string hostOsRoot = Environment.ExpandEnvironmentVariables("%SYSTEMROOT%");
            if (string.IsNullOrEmpty(hostOsRoot))
            {
                Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                    "Error: Expanding environment variable SYSTEMROOT");
                return string.Empty;
            }

            // For example, a root of C:\Windows gives C:\Windows\system32\logman.exe. An empty
            // root yields string.Empty instead, which callers test with IsNullOrEmpty.
            return Path.Combine(hostOsRoot, @"system32\logman.exe");
        }

        /// <summary>
        /// parses GUID from given string
        /// </summary>
        /// <param name="guidStr">GUID string</param>
        /// <returns>returns Guid object</returns>
        public static Guid ParseGuid(string guidStr)
        {
            try
            {
                if (String.IsNullOrEmpty(guidStr)) return Guid.Empty;

                // Replace the ',' with '-'
                guidStr = guidStr.Replace(',', '-');
                return new Guid(guidStr);
            }
            catch (FormatException fe)
            {
                Utility.TraceError(System.Reflection.MethodBase.GetCurrentMethod().Name,
                    "{0} can not be converted to a guid object. Error: {1}", guidStr, fe.Message);
                // Empty input and malformed input both give Guid.Empty, so callers cannot tell the
                // two apart.
                return Guid.Empty;
            }
        }
        #endregion


        #region Trace APIs
        public static void TraceLine(string functionName, string formatDescription,
            params Object[] parameters)
        {
            // The message is treated as a composite format string even when no parameters are
            // given, so literal braces in it must be doubled.
            Console.WriteLine(functionName + ": " + formatDescription, parameters);
        }

        public static void TraceError(string functionName, string formatDescription,
            params Object[] parameters)
        {
            Console.Error.WriteLine(functionName + ": " + formatDescription, parameters);
        }
        #endregion
    }
}
