/*
 * Caches rows of a row manager in named sorted lists so that rows can be looked up by lists of
 * ids. FindRows gets or creates the list for a cache id through GetCache, which relies on
 * FindCache. The first lookup on an empty list walks every row of the given manager into it. Later
 * lookups reuse that content until Clear empties the lists, and FCacheList holds the lists
 * themselves.
 */
using System;

namespace AccountRowManagerCacheUnit
{
    public class TAccountRowManagerCache : IDisposable
    {
        public virtual void Dispose()
        {
            if (Disposed_ == false)
            {
                FCacheList.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Returns the existing cache for CacheId if one is found. GetRowIdEvent is stored only
        /// when a new cache is created, so a later call with a different event keeps the first one.
        /// </summary>
        internal TCache GetCache(TGetRowIdEvent GetRowIdEvent, string CacheId)
        {
            TCache Result;
            Result = FindCache(CacheId);
            if (Result == null)
            {
                Result = new TCache(CacheId, GetRowIdEvent);
                FCacheList.Add(Result);
            }
            return Result;
        }

        internal TCache FindCache(string CacheId)
        {
            TCache Result;
            int Index;
            int Listc_;
            for (Index = 0, Listc_ = FCacheList.Count - 1; Index <= Listc_; Index += 1)
            {
                Result = (TCache)FCacheList[Index];
                // The comparison is ordinal, so ids that differ only in case give separate caches.
                if (String.Compare(Result.FId , CacheId, StringComparison.Ordinal) == 0)
                {
                    return Result;
                }
            }
            Result = null;
            return Result;
        }

        public TAccountRowManagerCache()
        {
            FCacheList = new Borland.Vcl.TObjectList();
        }

        /// <summary>
        /// Empties each cache but keeps it in FCacheList, so the next FindRows with the same id
        /// reloads the rows.
        /// </summary>
        public void Clear()
        {
            int Index;
            int Listc_;
            for (Index = 0, Listc_ = FCacheList.Count - 1; Index <= Listc_; Index += 1)
            {
                ((TCache)FCacheList[Index]).Clear();
            }
        }

        public Borland.Vcl.TObjectList FindRows(Borland.Vcl.TStrings aIds, TGetRowIdEvent GetRowIdEvent, string CacheId, RowUnit.TRowManager aRowManager)
        {
            Borland.Vcl.TObjectList Result;
            RowUnit.TRow Row;
            TCache Cache;
            Cache = GetCache(GetRowIdEvent, CacheId);
            // Rows are loaded only when the cache is empty, so rows added to the manager
            // afterwards are not seen until Clear is called.
            if (Cache.Count == 0)
            {
                // Sorted is off while rows are added and is set back in the finally block, so the
                // flag is restored even if walking the rows throws.
                Cache.Sorted = false;
                try
                {
                    // Passing null asks for the first row, and the loop then follows GetNextRow
                    // until it returns null.
                    Row = aRowManager.GetNextRow(null);
                    if (Row != null)
                    {
                        do
                        {
                            Cache.Add(Row);
                            Row = Row.GetNextRow();
                        } while (!(Row == null));
                    }
                }
                finally
                {
                    Cache.Sorted = true;
                }
            }
            Result = Cache.FindRows(aIds);
            return Result;
        }

        public void Free()
        {
            Borland.Delphi.TObjectHelper.Free((Object) (this));
        }

        internal Borland.Vcl.TObjectList FCacheList;
        protected internal bool Disposed_;

        
    } // TAccountRowManagerCache


}
