/*
 * A sorted list of rows ordered by row id, which the cache manager uses to find rows for a list of
 * ids. Rows and search keys share one comparison. GetId reads the id straight from a TSearchKey or
 * asks the row-id event for a row's id, and CompareItems compares those ids.
 */
using System;

namespace AccountRowManagerCacheUnit
{
    public class TCache : SortedObjectListUnit.TSortedObjectList
    {
        internal String GetId(Object Item)
        {
            String Result;
            if (Item is TSearchKey)
            {
                Result = ((TSearchKey)Item).Id;
            }
            else
            {
                Result = FRowIdEvent((RowUnit.TRow)Item);
            }
            return Result;
        }

        internal int CompareItems(Object Item1, Object Item2)
        {
            int Result;
            // CompareText ignores case, so "A1" and "a1" compare as equal.
            Result = Borland.Vcl.Units.SysUtils.CompareText(GetId(Item1), GetId(Item2));
            return Result;
        }
        public TCache(String aId, TGetRowIdEvent aRowIdEvent)
        {
            CompareEvent = CompareItems;
            // The cache does not own its rows, so clearing it leaves the rows themselves alone.
            OwnsObjects = false;
            FId = aId;
            FRowIdEvent = aRowIdEvent;
        }
        

        /// <summary>
        /// Returns matches in the order of aIds. Ids that are not found are skipped, and an id
        /// listed twice adds its row twice. The returned list does not own the rows.
        /// </summary>
        public Borland.Vcl.TObjectList FindRows(Borland.Vcl.TStrings aIds)
        {
            Borland.Vcl.TObjectList Result;
            TSearchKey SearchKey;
            int Index;
            int LastIndex;
            int ItemIndex;
            Result = new Borland.Vcl.TObjectList(false);
            // One key object is reused for every search, and its Id is overwritten on each pass.
            SearchKey = new TSearchKey();
            ItemIndex = 0;
            for (Index = 0, LastIndex = aIds.Count - 1; Index <= LastIndex; Index += 1)
            {
                SearchKey.Id = aIds[Index];
                if (Search(SearchKey, ref ItemIndex))
                {
                    Result.Add(this[ItemIndex]);
                }
            }
            SearchKey.Free();
            return Result;
        }

        internal class TSearchKey
        {
            public string Id;

            public void Free()
            {
                Borland.Delphi.TObjectHelper.Free((Object) (this));
            }
        }

        internal string FId;
        internal TGetRowIdEvent FRowIdEvent;
    }


}
