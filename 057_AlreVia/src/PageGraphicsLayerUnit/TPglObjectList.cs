/*
 * Wraps a TObjectList so that callers add, remove, count and index TPglObject items, and the
 * indexer casts each stored object back to TPglObject. Dispose frees the inner list once.
 */
namespace PageGraphicsLayerUnit {

    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Borland.VclRtl;
    using Borland.VclXmlRtl;
    using FileArchiveInterface;
    using PageLayerUnit;
    
    [TUnitNameAttribute("PageGraphicsLayerUnit")]
    public class TPglObjectList : IDisposable {
        internal TObjectList FList;
        
        protected internal bool Disposed_;

        public TPglObjectList() {
            FList = new TObjectList();
        }
        
        /// <summary>
        /// The Disposed_ flag makes repeated calls harmless: only the first call frees FList, and
        /// later calls do nothing.
        /// </summary>
        public virtual void Dispose() {
            if ((Disposed_ == false)) {
                FList.Free();
                Disposed_ = true;
            }
        }
        
        public void Clear() {
            FList.Clear();
        }
        
        public void Add([In()] TPglObject Obj) {
            FList.Add((object)(Obj));
        }
        
        public void Remove(TPglObject Obj) {
            FList.Remove((object)(Obj));
        }
        
        [Browsable(false)]
        public int Count {
            get {
                int i = FList.Count;
                return i;
            }
        }
        
        [IndexerName("Items")]
        [Browsable(false)]
        public TPglObject this[int Index] {
            get {
                // The as cast yields null rather than throwing when a stored object is not a
                // TPglObject, for example if FList, being internal, is filled directly.
                TPglObject i = (this.FList.get_Items(Index) as TPglObject);
                return i;
            }
        }
    }
}
