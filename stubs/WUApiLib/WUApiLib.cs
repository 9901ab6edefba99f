// Stand-in for the Windows Update agent's API (WUApiLib, wuapi.dll) on systems that have none. Its update history is
// the entries installed through this agent: none on this machine. Only the members that the parts call.
using System;
using System.Collections;
using System.Collections.Generic;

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
        public IUpdateSearcher CreateUpdateSearcher() => new UpdateSearcher(new List<IUpdateHistoryEntry>());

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
