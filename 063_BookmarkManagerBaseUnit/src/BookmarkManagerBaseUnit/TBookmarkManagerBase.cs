/*
 * Keeps a set of bookmarks keyed by id, stored as a sorted TStringList whose objects are
 * TBookmarkBase instances built by the subclass through CreateBookmark. AddStartBookmark and
 * AddTableBookmark generate ids as the prefix plus a running counter. AddBookmark and Read take
 * ids from outside, and AddBookmark can remap an id to a new GUID when the same id arrives for a
 * different node bookmark id. Write emits one bm node per bookmark. Clear and Dispose free the
 * bookmark objects, because the manager owns them.
 */
using System ;
using System.ComponentModel ;
using System.Runtime.CompilerServices ;
using System.Runtime.InteropServices ;

using Borland.Delphi ;
using Borland.Vcl ;

namespace BookmarkManagerBaseUnit
{
    using Units;
    [TUnitName( "BookmarkManagerBaseUnit" )]
    public abstract class TBookmarkManagerBase : IDisposable
    {
        /// <summary>
        /// Appended to the prefix to form generated ids, e.g. prefix "BM" with counter 3 gives
        /// "BM3". Clear resets it to 0.
        /// </summary>
        internal int FBookMarkIdCounter;
        /// <summary>
        /// Sorted with dupIgnore, so Find can binary-search, and an AddObject whose id is already
        /// present adds nothing. Positions follow sorted id order, not insertion order.
        /// </summary>
        internal TStringList FBookmarks;
        /// <summary>
        /// Stored with every "{" and "}" removed.
        /// </summary>
        internal string FBookMarkIdPrefix;
        protected internal bool Disposed_;
        /// <summary>
        /// Subclass factory for the concrete bookmark type. Every add path in this class goes
        /// through it.
        /// </summary>
        protected internal abstract TBookmarkBase CreateBookmark([In]string aBookmarkId, [In]string aNodeBookmarkId, object aDgdStream);

        public abstract void GetBookmarkActions([In]string aBookmarkId, TObjectList aList, out TBookmarkBase Bookmark);

        public abstract bool IsBookmarkInSameNode([In]string aBookmarkId1, [In]string aBookmarkId2);

        public abstract bool IsBookmarkInSameEditSection([In]string aBookmarkId1, [In]string aBookmarkId2);

        public abstract TBookmarkAction CreateSetPageMarginsAction([In]string aBookmarkId);

        /// <summary>
        /// Index is a position in sorted id order.
        /// </summary>
        internal TBookmarkBase GetBookmark([In]int Index)
        {
            return (TBookmarkBase) this.FBookmarks.get_Objects(Index);
        }
        internal int GetCount()
        {
            return this.FBookmarks.Count;
        }
        /// <summary>
        /// Relies on the list being sorted, which TStringList.Find needs. Returns null when the id
        /// is absent.
        /// </summary>
        protected internal TBookmarkBase Find([In]string Id)
        {
            TBookmarkBase b;
            int i = default(int);
            if ( this.FBookmarks.Find(Id,out i) )
            {
                b = (TBookmarkBase) this.FBookmarks.get_Objects(i);
            }
            else
            {
                b = null;
            }
            return b;
        }
        /// <summary>
        /// Braces are stripped so a braced GUID can serve as the prefix, e.g. "{AB-12}" becomes
        /// "AB-12".
        /// </summary>
        public TBookmarkManagerBase([In, DefaultParameterValue( "" )]string aBookMarkIdPrefix)
        {
            this.FBookmarks = new TStringList();
            this.FBookmarks.Sorted = true;
            this.FBookmarks.Duplicates = TDuplicates.dupIgnore;
            this.FBookMarkIdPrefix = Borland.Vcl.Units.SysUtils.StringReplace(aBookMarkIdPrefix,"{","", TReplaceFlags.rfReplaceAll);
            this.FBookMarkIdPrefix = Borland.Vcl.Units.SysUtils.StringReplace(this.FBookMarkIdPrefix,"}","", TReplaceFlags.rfReplaceAll);
        }
        /// <summary>
        /// The flag makes a second call do nothing. Clear frees the bookmark objects before the
        /// list itself is freed.
        /// </summary>
        public virtual void Dispose()
        {
            if ( !this.Disposed_ )
            {
                this.Clear();
                this.FBookmarks.Free();
                this.Disposed_ = true;
            }
        }
        /// <summary>
        /// Builds id = prefix + counter, e.g. prefix "X" with counter 0 gives "X0". It writes a
        /// text:bookmark-start child named with that id into Node, stores the bookmark, and only
        /// then increments the counter, so the next call gets "X1".
        /// </summary>
        public TBookmarkBase AddStartBookmark([In]IXMLNode Node, [In]string aNodeBookmarkId, object aDgdStream)
        {
            TBookmarkBase b = this.CreateBookmark(this.FBookMarkIdPrefix + Borland.Vcl.Units.SysUtils.IntToStr(this.FBookMarkIdCounter),aNodeBookmarkId,aDgdStream);
            IXMLNode i = Node.AddChild("text:bookmark-start","",false, -1);
            i.SetAttribute("text:name",b.FId);
            this.FBookmarks.AddObject(b.FId, ( object ) b);
            this.FBookMarkIdCounter = this.FBookMarkIdCounter + 1;
            return b;
        }
        /// <summary>
        /// Returns the stored bookmark when the id is known. If ChangedIds is given and the stored
        /// bookmark belongs to a different node bookmark id, it creates a new bookmark under a
        /// fresh GUID instead. Without ChangedIds, the existing bookmark is returned even when the
        /// node differs.
        /// </summary>
        public TBookmarkBase AddBookmark([In]string aBookmarkId, [In]string aNodeBookmarkId, object aDgdStream, TStringList aChangedIds)
        {
            TBookmarkBase b;
            int i = this.FBookmarks.IndexOf(aBookmarkId);
            if ( i == -1 )
            {
                b = this.CreateBookmark(aBookmarkId,aNodeBookmarkId,aDgdStream);
                this.FBookmarks.AddObject(b.FId, ( object ) b);
            }
            else
            {
                b = (TBookmarkBase) this.FBookmarks.get_Objects(i);
                if ( aChangedIds != null && b.FNodeBookmarkId != aNodeBookmarkId )
                {
                    // Format "B" yields a braced GUID; the braces are removed to match the
                    // prefix-free id form.
                    string s = Guid.NewGuid().ToString("B");
                    s = Borland.Vcl.Units.SysUtils.StringReplace(s,"{","", TReplaceFlags.rfReplaceAll);
                    s = Borland.Vcl.Units.SysUtils.StringReplace(s,"}","", TReplaceFlags.rfReplaceAll);
                    b = this.CreateBookmark(s,aNodeBookmarkId,aDgdStream);
                    this.FBookmarks.AddObject(b.FId, ( object ) b);
                    // Records the remapping as the pair old=new, keyed by the incoming id.
                    aChangedIds.set_Values(aBookmarkId, s);
                }
            }
            return b;
        }
        /// <summary>
        /// Same id generation as AddStartBookmark, but writes no XML.
        /// </summary>
        public TBookmarkBase AddTableBookmark([In]string aNodeBookmarkId, object aDgdStream)
        {
            TBookmarkBase b = this.CreateBookmark(this.FBookMarkIdPrefix + Borland.Vcl.Units.SysUtils.IntToStr(this.FBookMarkIdCounter),aNodeBookmarkId,aDgdStream);
            this.FBookmarks.AddObject(b.FId, ( object ) b);
            this.FBookMarkIdCounter++;
            return b;
        }
        /// <summary>
        /// Frees every bookmark object, then empties the list and resets the counter, so generated
        /// ids restart at prefix + "0".
        /// </summary>
        public void Clear()
        {
            int i = 0;
            // l is the last index. It is -1 for an empty list, which skips the loop.
            int l = 0 + this.FBookmarks.Count - 1;
            int k = i;
            if ( l >= k )
            {
                // Turns l into an exclusive bound for the do-while.
                l = l + 1;
                do
                {
                    TObjectHelper.Free(this.FBookmarks.get_Objects(k));
                    k++;
                }
                while ( k != l );
            }
            this.FBookmarks.Clear();
            this.FBookMarkIdCounter = 0;
        }
        /// <summary>
        /// For each child named bm or tbm, gets a bookmark through AddBookmark using its id
        /// attribute. That bookmark may be an existing one or a remapped new one, and it reads its
        /// actions from the child. Other children are ignored.
        /// </summary>
        public void Read([In]IXMLNode Node, object DgdStream, [In]string aNodeBookmarkId, [Optional, DefaultParameterValue( null )]TObjectList NewBookmarks, [Optional, DefaultParameterValue( null )]TStringList ChangedIds)
        {
            int l;
            TBookmarkBase i = null;
            if ( NewBookmarks != null )
            {
                // NewBookmarks only references the bookmarks; the manager still frees them in
                // Clear.
                NewBookmarks.OwnsObjects = false;
            }
            int n = 0;
            l = 0 + Node.GetChildNodes().GetCount() - 1;
            int g = n;
            if ( l >= g )
            {
                l = l + 1;
                do
                {
                    IXMLNode h = Node.GetChildNodes().GetNode(g);
                    if ( h.GetNodeName() == "bm" || h.GetNodeName() == "tbm" )
                    {
                        i = this.AddBookmark(Convert.ToString(h.GetAttribute("id")),aNodeBookmarkId,DgdStream,ChangedIds);
                        if ( NewBookmarks != null )
                        {
                            // Receives existing bookmarks too, not only newly created ones.
                            NewBookmarks.Add(i);
                        }
                        i.ReadActions(h);
                    }
                    g = g + 1;
                }
                while ( g != l );
            }
        }
        /// <summary>
        /// Writes in sorted id order. Each child is named bm even though Read also accepts tbm.
        /// </summary>
        public void Write([In]IXMLNode Node)
        {
            int h = 0;
            int k = Count - 1;
            int j = h;
            if ( k >= j )
            {
                k = k + 1;
                do
                {
                    this[j].Write(Node.AddChild("bm", -1));
                    j++;
                }
                while ( j != k );
            }
        }
        /// <summary>
        /// Matches node bookmark ids with CompareText, so case is ignored. It adds the bookmark
        /// ids, not the objects, to aBookmarks.
        /// </summary>
        public void GetBookmarksFromNodeBookmarkId(string aNodeBookmarkId, TStringList aBookmarks)
        {
            int f = 0;
            int i;
            int h = 0 + this.FBookmarks.Count - 1;
            i = f;
            if ( h >= i )
            {
                h = h + 1;
                do
                {
                    string g = this.GetBookmark(i).NodeBookmarkId;
                    if ( Borland.Vcl.Units.SysUtils.CompareText(g,aNodeBookmarkId) == 0 )
                    {
                        aBookmarks.Add(this.FBookmarks[i]);
                    }
                    i++;
                }
                while ( i != h );
            }
        }
        [IndexerName( "Bookmarks" ), Browsable( false )]
        public TBookmarkBase this[[In]int Index] { get { return this.GetBookmark(Index); } }
        
        [Browsable( false )]
        public int Count { get { return this.GetCount(); } }
    }
}
