/*
 * Caches template metadata per file and template kind, and drops an entry when a watched directory
 * reports a change to that file. GetMetaDataFromFile first asks the cache through GetFromCache; on
 * a miss it opens the file as a file or group template, hands one copy to the caller and stores
 * another through AddToCache. The static FLock guards these calls and is also passed to the cache
 * list, so the directory-watch callback removes entries under the same lock. The list keeps items
 * sorted by kind, then by file name ignoring case, and holds one directory watch per distinct
 * directory. InitClassVars must run before any lookup, and FreeClassVars frees the list before the
 * lock.
 */
using System;using Borland.Delphi;namespace TemplateMetadataCacheUnit {using TemplateMetadataUnit;using TemplateGroupUnit;using TemplateFileBaseUnit;using TemplateFileUnit;using SortedObjectListUnit;using CyveviaDirectoryWatchUnit;using Borland.Vcl.Units;
[Borland.Delphi.TUnitNameAttribute("TemplateMetadataCacheUnit")]
public class TTemplateMetadataCache {
    /// <summary>
    /// One lock serializes additions, lookups and watch-driven removals, because they can arrive
    /// from different callers.
    /// </summary>
    internal static Borland.Vcl.TCriticalSection FLock;                       
    internal static TCacheList FCache;                                        
    /// <summary>
    /// Forces the unit type's class constructor to run the first time this class is used.
    /// </summary>
    static TTemplateMetadataCache() => System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.TemplateMetadataCacheUnit).TypeHandle);
    internal static void InitClassVars() {
        FLock = new Borland.Vcl.TCriticalSection();
        // The list receives the same lock so that its watch callback takes it too.
        FCache = new TCacheList(FLock, TCacheList.CreateWithLockMarker.Default);
    }
    internal static void FreeClassVars() {
        // The list holds a reference to FLock, so it is freed first.
        FCache.Free();
        TObjectHelper.Free(
            FLock
        );
    }
    internal static void AddToCache(
        string FileName,
        TTemplateKind TemplateKind,
        TTemplateMetadata Metadata
    ) {
        try {
            FLock.Acquire();
            // AddMetadata takes ownership of Metadata: it either stores it or frees it.
            FCache.AddMetadata(FileName, TemplateKind, Metadata);
        } finally {
            FLock.Release();
        }
    }
    internal static bool GetFromCache(
        string Filename,
        TTemplateKind TemplateKind,
        out TTemplateMetadata Metadata
    ) {
        TCacheItem Item;
        bool Result = false;
        Metadata = null;
        try {
            FLock.Acquire();
            Item = FCache.FindItem(Filename, TemplateKind);
            if (Item != null) {
                // The caller gets its own copy, so it can change or free the result without
                // touching the cached object, which a watch removal may discard.
                Metadata = Item.Metadata.CreateCopy();
                Result = true;
            }
        } finally {
            FLock.Release();
        }
        return Result;
    }
    public static bool GetMetaDataFromFile(
        string Filename,
        TTemplateKind TemplateKind,
        out TTemplateMetadata Metadata
    ) {
        TTemplateFileBase Template;
        bool Result = GetFromCache(Filename, TemplateKind, out Metadata);
        // A cache hit returns at once without opening the file.
        if (Result) return Result;
        try {
            // An unknown kind leaves Template null, so the dereference below throws and the catch
            // turns it into a false result.
            switch (TemplateKind) {
                case TTemplateKind.tkFile: {
                    Template = new TTemplateFile(Filename, TTemplateFileMode.tfmRead);
                    break;
                }
                case TTemplateKind.tkGroup: {
                    Template = new TTemplateGroup(Filename, TTemplateFileMode.tfmRead);
                    break;
                }
                default: {
                    Template = null;
                    break;
                }
            }
            // Two separate copies are made: one goes to the caller and the other is owned by the
            // cache. The template, with its own metadata, is then freed.
            Metadata = Template.Metadata.CreateCopy();
            AddToCache(Filename, TemplateKind, Template.Metadata.CreateCopy());
            Template.Free();
            Result = true;
        } catch (System.Exception) {
            Metadata = null;
            Result = false;
        }
        return Result;
    }
}
[Borland.Delphi.TUnitNameAttribute("TemplateMetadataCacheUnit")]
public class TCacheList : SortedObjectListUnit.TSortedObjectList {
    internal Borland.Vcl.TCriticalSection FLock;                              
    /// <summary>
    /// Set in the constructor; when it is false, AddMetadata frees incoming metadata instead of
    /// storing it.
    /// </summary>
    internal bool FCacheIsActive;                                             
    /// <summary>
    /// Holds one watch per directory that contains cached files; each watch reports changes through
    /// DirectoryWatchNotifyEvent.
    /// </summary>
    internal TDirectoryWatchList FDirectoryWatchList;                         
    internal void DirectoryWatchNotifyEvent(
        object Sender,
        TWatchAction Action,
        string FileName
    ) {
        TCacheItem Item;
        // Rebuilds the full name the cache was keyed on. For example, watch path dir plus file
        // a.tpl gives dir\a.tpl.
        string Path = SysUtils.IncludeTrailingPathDelimiter(((TCyveviaDirectoryWatch)Sender).Path) + FileName;
        try {
            AquireLockIfAssigned();
            // The notification does not say which kind was cached, so the file entry is tried
            // first and the group entry second. Only one match is removed per notification.
            Item = FindItem(Path, TTemplateKind.tkFile);
            if (Item == null) {
                Item = FindItem(Path, TTemplateKind.tkGroup);
            }
            if (Item != null) {
                Remove(Item);
            }
        } finally {
            ReleaseLockIfAssigned();
        }
    }
    [Borland.Delphi.TIdentifierAttribute("CreateWithLock")]
    internal TCacheList(
        Borland.Vcl.TCriticalSection @lock, 
        TCacheList.CreateWithLockMarker Marker = TCacheList.CreateWithLockMarker.Default
    ) : this() {
        FLock = @lock;
    }
    /// <summary>
    /// The lock is optional: the parameterless constructor leaves FLock null, and then no locking
    /// happens.
    /// </summary>
    internal void AquireLockIfAssigned() {
        if (FLock != null) {
            FLock.Acquire();
        }
    }
    internal void ReleaseLockIfAssigned() {
        if (FLock != null) {
            FLock.Release();
        }
    }
    public TCacheList() {
        FDirectoryWatchList = new TDirectoryWatchList();
        try {
            FCacheIsActive = true;
        } catch (System.Exception) {
            FCacheIsActive = true;
        }
    }
    public override void Destroy() {
        if (!Disposed_) {
            FDirectoryWatchList.Free();
            base.Destroy();
            Disposed_ = true;
        }
    }
    public void AddMetadata(
        string FileName,
        TTemplateKind TemplateKind,
        TTemplateMetadata Metadata
    ) {
        TDirectoryWatchItem DirectoryWatchItem;
        // A bare file name with no directory gives an empty path. Such entries are not cached,
        // because there is no directory to watch for changes.
        string Path = SysUtils.ExtractFilePath(FileName);
        if (!FCacheIsActive) {
            Metadata.Free();
            return;
        }
        if (string.IsNullOrEmpty(Path)) {
            Metadata.Free();
            return;
        }
        // Files in the same directory share one watch, so a watch is created only for a new
        // directory.
        DirectoryWatchItem = FDirectoryWatchList.FindItem(Path);
        if (DirectoryWatchItem == null) {
            FDirectoryWatchList.Add(new TDirectoryWatchItem(Path, DirectoryWatchNotifyEvent));
        }
        Add(new TCacheItem(FileName, TemplateKind, Metadata));
    }
    public override int Compare(
        object Obj1,
        object Obj2
    ) {
        // Delegates to TCacheItem.Compare, which gives the sort order the list's Search relies on.
        int Result = ((TCacheItem)(Obj1)).Compare(((TCacheItem)(Obj2)));
        return Result;
    }
    public TCacheItem FindItem(
        string FileName,
        TTemplateKind TemplateKind
    ) {
        // A throwaway key with no metadata, used only for the sorted search. It is freed in the
        // finally block whether or not a match is found.
        TCacheItem Key = new TCacheItem(FileName, TemplateKind, TCacheItem.SearchItemMarker.Default);
        TCacheItem Result;
        int Index = 0;
        try {
            if (Search(Key, ref Index)) {
                Result = (TCacheItem)(get_Items(Index));
            } else {
                Result = null;
            }
        } finally {
            TObjectHelper.Free(Key);
        }
        return Result;
    }
    public enum CreateWithLockMarker : byte {
        Default = 0,
    }
}
[Borland.Delphi.TUnitNameAttribute("TemplateMetadataCacheUnit")]
public class TDirectoryWatchList : SortedObjectListUnit.TSortedObjectList {
    public override int Compare(
        object Obj1,
        object Obj2
    ) {
        int Result = ((TDirectoryWatchItem)(Obj1)).Compare(((TDirectoryWatchItem)(Obj2)));
        return Result;
    }
    public TDirectoryWatchItem FindItem(string Path) {
        // Search key only: this constructor creates no directory watch.
        TDirectoryWatchItem Key = new TDirectoryWatchItem(Path, TDirectoryWatchItem.SearchItemMarker.Default);
        TDirectoryWatchItem Result;
        int Index = 0;
        try {
            if (Search(Key, ref Index)) {
                Result = (TDirectoryWatchItem)(get_Items(Index));
            } else {
                Result = null;
            }
        } finally {
            TObjectHelper.Free(Key);
        }
        return Result;
    }
    public TDirectoryWatchList() {}
    public TDirectoryWatchList(SortedObjectListUnit.TCompareEvent Event) : base(Event) {}}
[Borland.Delphi.TUnitNameAttribute("TemplateMetadataCacheUnit")]
public class TCacheItem : System.IDisposable {
    /// <summary>
    /// Key fields: the kind is compared first, then the file name.
    /// </summary>
    public string FileName;               
    public TTemplateKind TemplateKind;    
    /// <summary>
    /// Owned by the item and freed in Dispose.
    /// </summary>
    public TTemplateMetadata Metadata;    
    protected internal bool Disposed_;
    public TCacheItem(
        string aFileName,
        TTemplateKind aTemplateKind,
        TTemplateMetadata aMetadata
    ) {
        FileName = aFileName;
        TemplateKind = aTemplateKind;
        Metadata = aMetadata;
    }
    [Borland.Delphi.TIdentifierAttribute("CreateSearchItem")]
    public TCacheItem(
        string aFileName,
        TTemplateKind aTemplateKind, 
        TCacheItem.SearchItemMarker Marker = TCacheItem.SearchItemMarker.Default
    ) {
        FileName = aFileName;
        TemplateKind = aTemplateKind;
    }
    public virtual void Dispose() {
        if (!Disposed_) {
            TObjectHelper.Free(Metadata);
            Disposed_ = true;
        }
    }
    public int Compare(TCacheItem aItem) {
        // Orders by the kind's ordinal first, so the same path cached as a file and as a group
        // gives two distinct entries. Ties are broken by a case-insensitive name comparison.
        int Result = ((sbyte)(TemplateKind)) - ((sbyte)(aItem.TemplateKind));
        if (Result == 0) {
            Result = SysUtils.AnsiCompareText(FileName, aItem.FileName);
        }
        return Result;
    }
    public enum SearchItemMarker : byte {
        Default = 0,
    }
}
[Borland.Delphi.TUnitNameAttribute("TemplateMetadataCacheUnit")]
public class TDirectoryWatchItem : System.IDisposable {
    internal string FPath;                                                    
    /// <summary>
    /// Owned by the item and freed in Dispose; it is null for search keys.
    /// </summary>
    internal TCyveviaDirectoryWatch FDirectoryWatch;                              
    protected internal bool Disposed_;
    public TDirectoryWatchItem(
        string aPath,
        TCyveviaDirectoryWatchNotifyEvent aNotifyEvent
    ) {
        FPath = aPath;
        FDirectoryWatch = new TCyveviaDirectoryWatch(aPath, false);
        // Changes in this directory are routed to the owning cache list's callback.
        FDirectoryWatch.OnNotify = aNotifyEvent;
    }
    [Borland.Delphi.TIdentifierAttribute("CreateSearchItem")]
    public TDirectoryWatchItem(
        string aPath, 
        TDirectoryWatchItem.SearchItemMarker Marker = TDirectoryWatchItem.SearchItemMarker.Default
    ) {
        FPath = aPath;
    }
    public virtual void Dispose() {
        if (!Disposed_) {
            TObjectHelper.Free(FDirectoryWatch);
            Disposed_ = true;
        }
    }
    public int Compare(TDirectoryWatchItem aItem) {
        // Case-insensitive, so paths that differ only in letter case map to one watch.
        int Result = SysUtils.AnsiCompareText(FPath, aItem.FPath);
        return Result;
    }
    public enum SearchItemMarker : byte {
        Default = 0,
    }
}
}
