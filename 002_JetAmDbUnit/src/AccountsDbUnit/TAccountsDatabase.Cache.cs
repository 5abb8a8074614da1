/*
 * Gives each database one read cache, made on first use, bound to this database and inactive until
 * its OpenCache runs.
 */
using Borland.Delphi;

namespace AccountsDbUnit
{
    public partial class TAccountsDatabase
    {
        internal AccountsDBCacheUnit.TAccountsDBCache FCache;

        /// <summary>The database's read cache (inactive until opened).</summary>
        public AccountsDBCacheUnit.TAccountsDBCache Cache
        {
            get
            {
                // Made once; later reads return the same instance.
                if (FCache == null)
                    FCache = new AccountsDBCacheUnit.TAccountsDBCache(this);
                return FCache;
            }
        }
    }
}
