// Stand-in for Borland.Vcl's TStringList: TStrings held in memory, optionally sorted.
using System;
using System.Collections.Generic;

namespace Borland.Vcl
{
    public class TStringList : TStrings
    {
        readonly List<KeyValuePair<string, object>> FItems = new List<KeyValuePair<string, object>>();
        bool FSorted;
        public TDuplicates Duplicates = TDuplicates.dupIgnore;
        public bool CaseSensitive;

        public TStringList() { }

        public override int Count { get { return FItems.Count; } }

        public bool Sorted
        {
            get { return FSorted; }
            set { if (value && !FSorted) Sort(); FSorted = value; }
        }

        int Cmp(string A, string B)
        {
            // Ordinal comparisons, where the VCL compares with AnsiCompareStr or AnsiCompareText
            // by locale, so Sort and Find can order non-letters and accented text differently.
            return CaseSensitive ? string.CompareOrdinal(A, B) : string.Compare(A, B, StringComparison.OrdinalIgnoreCase);
        }

        public override string get_Strings(int Index) { Check(Index); return FItems[Index].Key; }

        public override void set_Strings(int Index, string Value) { Check(Index); FItems[Index] = new KeyValuePair<string, object>(Value, FItems[Index].Value); }

        public override object get_Objects(int Index) { Check(Index); return FItems[Index].Value; }

        public override void set_Objects(int Index, object Value) { Check(Index); FItems[Index] = new KeyValuePair<string, object>(FItems[Index].Key, Value); }

        void Check(int Index)
        {
            if (Index < 0 || Index >= FItems.Count)
                throw new EStringListError("List index out of bounds (" + Index + ")");
        }

        public bool Find(string S, out int Index)
        {
            int L = 0, H = FItems.Count - 1;
            bool Result = false;
            while (L <= H)
            {
                int I = (L + H) >> 1;
                int C = Cmp(FItems[I].Key, S);
                if (C < 0) L = I + 1;
                else
                {
                    H = I - 1;
                    if (C == 0) { Result = true; if (Duplicates != TDuplicates.dupAccept) L = I; }
                }
            }
            Index = L;
            return Result;
        }

        public override int IndexOf(string S)
        {
            // Unsorted lookups go to TStrings.IndexOf, which ignores case even when CaseSensitive
            // is set; the VCL's lookup would honour it.
            if (!FSorted)
                return base.IndexOf(S);
            int I;
            return Find(S, out I) ? I : -1;
        }

        public override int AddObject(string S, object AObject)
        {
            int Index;
            if (!FSorted)
                Index = FItems.Count;
            else if (Find(S, out Index))
            {
                if (Duplicates == TDuplicates.dupIgnore)
                    return Index;
                if (Duplicates == TDuplicates.dupError)
                    throw new EStringListError("String list does not allow duplicates");
            }
            FItems.Insert(Index, new KeyValuePair<string, object>(S, AObject));
            return Index;
        }

        public override void Insert(int Index, string S)
        {
            if (FSorted)
                throw new EStringListError("Operation not allowed on sorted list");
            // An index outside 0..Count throws ArgumentOutOfRangeException from List, not the
            // EStringListError the VCL raises.
            FItems.Insert(Index, new KeyValuePair<string, object>(S, null));
        }

        public override void Delete(int Index) { Check(Index); FItems.RemoveAt(Index); }

        public override void Clear() { FItems.Clear(); }

        public virtual void Sort()
        {
            FItems.Sort((A, B) => Cmp(A.Key, B.Key));
        }

        public override void Dispose() { Clear(); }
    }

    public class EStringListError : Exception { public EStringListError(string Msg) : base(Msg) { } }
}
