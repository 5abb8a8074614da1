using System;
using System.IO;
using Borland.Delphi;

namespace CyveviaDirectoryWatchUnit
{
    /// <summary>Tells of a change to FileName (relative to the watched folder Path).</summary>
    [TUnitName("CyveviaDirectoryWatchUnit")]
    public delegate void TCyveviaDirectoryWatchNotifyEvent(object Sender, TWatchAction Action, string FileName);

    /// <summary>
    /// Watches one folder (and its subfolders when WatchSubTree) and calls OnNotify for each file
    /// added, removed, changed or renamed there, from the watcher's own thread. Freeing it stops
    /// the watch.
    /// </summary>
    [TUnitName("CyveviaDirectoryWatchUnit")]
    public class TCyveviaDirectoryWatch : IDisposable
    {
        internal string FPath;
        internal FileSystemWatcher FWatcher;
        public TCyveviaDirectoryWatchNotifyEvent OnNotify;
        protected internal bool Disposed_;

        public TCyveviaDirectoryWatch(string aPath, bool aWatchSubTree)
        {
            FPath = aPath;
            FWatcher = new FileSystemWatcher(aPath);
            FWatcher.IncludeSubdirectories = aWatchSubTree;
            FWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.Size;
            FWatcher.Created += (s, e) => Notify(TWatchAction.waAdded, e.Name);
            FWatcher.Deleted += (s, e) => Notify(TWatchAction.waRemoved, e.Name);
            FWatcher.Changed += (s, e) => Notify(TWatchAction.waModified, e.Name);
            FWatcher.Renamed += (s, e) =>
            {
                Notify(TWatchAction.waRenamedOld, e.OldName);
                Notify(TWatchAction.waRenamedNew, e.Name);
            };
            FWatcher.EnableRaisingEvents = true;
        }

        public string Path { get { return FPath; } }

        internal void Notify(TWatchAction aAction, string aFileName)
        {
            TCyveviaDirectoryWatchNotifyEvent E = OnNotify;
            if (E != null)
                E(this, aAction, aFileName);
        }

        public void Free() { TObjectHelper.Free(this); }

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FWatcher.EnableRaisingEvents = false;
                FWatcher.Dispose();
                Disposed_ = true;
            }
        }
    }
}
