using System.Collections.Generic;
using Borland.Delphi;
using FieldNoteListUnit;

namespace FieldNoteListListUnit
{
    /// <summary>
    /// Lists of field notes (one per form), in order. A list added as the list's own is freed with it; a list
    /// added as the caller's (aCallersList) is only referred to and stays with the caller.
    /// </summary>
    [TUnitName("FieldNoteListListUnit")]
    public class TFieldNoteListList : System.IDisposable
    {
        readonly List<TFieldNoteList> FLists = new List<TFieldNoteList>();
        readonly List<bool> FCallersLists = new List<bool>();
        bool Disposed_;

        public int Count
        {
            get { return FLists.Count; }
        }

        public TFieldNoteList this[int Index]
        {
            get { return FLists[Index]; }
        }

        public int Add(TFieldNoteList aFieldNoteList, bool aCallersList = false)
        {
            FLists.Add(aFieldNoteList);
            FCallersLists.Add(aCallersList);
            return FLists.Count - 1;
        }

        public void Free()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (Disposed_)
                return;
            for (int I = 0; I < FLists.Count; I++)
                if (!FCallersLists[I])
                    FLists[I].Free();
            FLists.Clear();
            FCallersLists.Clear();
            Disposed_ = true;
        }
    }
}
