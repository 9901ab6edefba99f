using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using WUApiLib;

namespace EnvInfo
{
    public partial class GalretiaEnvInfo
    {
        public void GetMSFTHotfixInOneCsvFile_WUAPI(string dirPath, string csvFile)
        {
            TraceLogLine( "GetMSFTHotfixInOneCsvFile_WUAPI Enter");
            StreamWriter sw = null;

            try
            {
                Directory.CreateDirectory(dirPath);

                string csvReal = Path.Combine(dirPath, csvFile);
                if (System.IO.File.Exists(csvReal))
                {
                    FileInfo file = new FileInfo(csvReal);
                    file.IsReadOnly = false;
                }

                sw = new StreamWriter(csvReal, false);

                // write the header line
                sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "\"{0}\",\"{1}\",\"{2}\",\"{3}\",\"{4}\"", "Title", "Date", "Operation", "ResultCode", "UpdateID"));

                UpdateSession session = new UpdateSession();
                IUpdateSearcher searcher = session.CreateUpdateSearcher();
                // The full history count is requested so that the single QueryHistory call below
                // returns every entry from index 0.
                int count = searcher.GetTotalHistoryCount();
                TraceLogLine("Update history count = " + count.ToString(CultureInfo.InvariantCulture));

                IUpdateHistoryEntryCollection history = searcher.QueryHistory(0, count);
                foreach (IUpdateHistoryEntry entry in history)
                {
                    // Operation and ResultCode are written unquoted as their enum names. Title and
                    // UpdateID go through ConvertToCsv, and a missing UpdateIdentity gives an
                    // empty field.
                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}",
                        ConvertToCsv(entry.Title),
                        entry.Date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture),
                        entry.Operation,
                        entry.ResultCode,
                        ConvertToCsv(entry.UpdateIdentity?.UpdateID)));
                }

                // Closed before the read-only flag is set. On failure the catch closes the file
                // without the flag, so the next run can overwrite it.
                sw.Close();
                AddFileSecurity(Path.Combine(dirPath, csvFile));
            }
            catch (Exception ex)
            {
                TraceEx(ex, MethodBase.GetCurrentMethod().ToString());
                if (sw != null) { sw.Close(); }
            }
            TraceLogLine( "GetMSFTHotfixInOneCsvFile_WUAPI Exit");
        }
    }
}
