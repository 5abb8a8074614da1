using System;
using System.Linq.Expressions;

#if USE_CSHARP_SQLITE
using Sqlite3 = Community.CsharpSqlite.Sqlite3;
using Sqlite3DatabaseHandle = Community.CsharpSqlite.Sqlite3.sqlite3;
using Sqlite3Statement = Community.CsharpSqlite.Sqlite3.Vdbe;
#else
using Sqlite3DatabaseHandle = System.IntPtr;
using Sqlite3Statement = System.IntPtr;
#endif

namespace SQLite
{
	public enum NotifyTableChangedAction
	{
		Insert,
		Update,
		Delete,
	}

	[Flags]
	public enum CreateFlags
	{
		None                   = 0, // 0
		ImplicitPK             = 1, // 1
		ImplicitIndex          = 1 << 1, // 2
		AllImplicit            = ImplicitPK | ImplicitIndex, // 3
		AutoIncPK              = 1 << 2, // 4
		FullTextSearch3        = 1 << 8, // 256
		FullTextSearch4        = 1 << 9  // 512
	}

	public enum CreateTableResult
	{
		Created,
		Migrated,
	}

	[Flags]
	public enum SQLiteOpenFlags
	{
		ReadOnly = 1, // 1
		ReadWrite = 1 << 1, // 2
		Create = 1 << 2, // 4
		NoMutex = 0x8000, // 32768
		FullMutex = 0x10000, // 65536
		SharedCache = 0x20000, // 131072
		PrivateCache = 0x40000, // 262144
		ProtectionComplete = 0x00100000,
		ProtectionCompleteUnlessOpen = 0x00200000,
		ProtectionCompleteUntilFirstUserAuthentication = 0x00300000,
		ProtectionNone = 0x00400000
	}
}
