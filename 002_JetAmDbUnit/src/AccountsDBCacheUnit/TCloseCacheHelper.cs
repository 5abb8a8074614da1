/*
 * Adapts TAccountsDBCache.CloseCache_ to a callback that takes a database and a data object. The
 * cache is fixed at construction, and each call passes the database on to it. Data is ignored and
 * the callback always returns null.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Delphi.Units;
using AccountsDbUnit;
using AccountsManagerInterfaceUnit;
using AccountsManagerInterfaceUnit.Units;

namespace AccountsDBCacheUnit
{
    // Serves as an iteration helper procedure for method TAccountsDBCache.CloseCache
    class TCloseCacheHelper
    {
        public TAccountsDBCache AccountsDBCache;
        public TCloseCacheHelper(TAccountsDBCache aAccountsDBCache)
        {
            AccountsDBCache = aAccountsDBCache;
        }
        public object CloseCache(TAccountsDatabase DB, object Data)
        {
            Object Result = null;
            AccountsDBCache.CloseCache_(DB);
            return Result;
        }
    }
}
