// Stand-in for the Windows Update agent's API (WUApiLib, wuapi.dll) on systems that have none. Its update history is
// read from the file that OBROTRO_UPDATE_HISTORY names (default ~/.obrotro/update-history.txt), an entry a line:
// "DATE OPERATION RESULTCODE UPDATEID TITLE", the date in UTC (e.g. "2025-03-11T10:00:00 uoInstallation orcSucceeded
// 6d2c8a41-1f0e-4c5b-9a3d-2e7f8b9c0d1e 2025-03 Cumulative Update (KB5053598)"). Only the members that the parts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace WUApiLib
{
    public enum UpdateOperation { uoInstallation = 1, uoUninstallation = 2 }

    public enum OperationResultCode { orcNotStarted = 0, orcInProgress = 1, orcSucceeded = 2, orcSucceededWithErrors = 3, orcFailed = 4, orcAborted = 5 }

    public interface IUpdateIdentity
    {
        string UpdateID { get; }
    }

    public interface IUpdateHistoryEntry
    {
        UpdateOperation Operation { get; }

        OperationResultCode ResultCode { get; }

        DateTime Date { get; }

        IUpdateIdentity UpdateIdentity { get; }

        string Title { get; }
    }

    public interface IUpdateHistoryEntryCollection : IEnumerable
    {
    }

    public interface IUpdateSearcher
    {
        int GetTotalHistoryCount();

        IUpdateHistoryEntryCollection QueryHistory(int startIndex, int Count);
    }

    public class UpdateSession
    {
        public IUpdateSearcher CreateUpdateSearcher() => new UpdateSearcher(History());

        private static List<IUpdateHistoryEntry> History()
        {
            string file = Environment.GetEnvironmentVariable("OBROTRO_UPDATE_HISTORY") is { Length: > 0 } path
                ? path
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".obrotro", "update-history.txt");
            if (!File.Exists(file))
            {
                return new List<IUpdateHistoryEntry>();
            }
            return File.ReadLines(file)
                .Select(line => line.Split(' ', 5, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                .Where(fields => fields.Length == 5)
                .Select(fields => (IUpdateHistoryEntry)new HistoryEntry
                {
                    Date = DateTime.Parse(fields[0], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal),
                    Operation = Enum.Parse<UpdateOperation>(fields[1], true),
                    ResultCode = Enum.Parse<OperationResultCode>(fields[2], true),
                    UpdateID = fields[3],
                    Title = fields[4],
                })
                .ToList();
        }

        private sealed class HistoryEntry : IUpdateHistoryEntry, IUpdateIdentity
        {
            public UpdateOperation Operation { get; init; }

            public OperationResultCode ResultCode { get; init; }

            public DateTime Date { get; init; }

            public IUpdateIdentity UpdateIdentity => this;

            public string Title { get; init; }

            public string UpdateID { get; init; }
        }

        private sealed class UpdateSearcher : IUpdateSearcher
        {
            private readonly List<IUpdateHistoryEntry> _history;

            internal UpdateSearcher(List<IUpdateHistoryEntry> history)
            {
                _history = history;
            }

            public int GetTotalHistoryCount() => _history.Count;

            public IUpdateHistoryEntryCollection QueryHistory(int startIndex, int Count)
            {
                return new HistoryCollection(_history.GetRange(Math.Min(startIndex, _history.Count), Math.Min(Count, Math.Max(0, _history.Count - startIndex))));
            }
        }

        private sealed class HistoryCollection : IUpdateHistoryEntryCollection
        {
            private readonly List<IUpdateHistoryEntry> _entries;

            internal HistoryCollection(List<IUpdateHistoryEntry> entries)
            {
                _entries = entries;
            }

            public IEnumerator GetEnumerator() => _entries.GetEnumerator();
        }
    }
}
