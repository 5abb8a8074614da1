/*
 * Gives five read-entry types derived from TStorageReadEntry each a nested __Class object that
 * records the type's handle and parent and creates new entries from an index node and metadata. A
 * static constructor builds one __Class per type, stores it in a field, and then forces the outer
 * type's static constructor to run. Code holding a __Class through its base type can call the
 * overridden factory method to get an entry of the matching outer type without naming that type.
 * The five blocks differ only in the type they name and the field they fill.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using StorageTypes;
using StorageXmlIndexUnit;

namespace AuditModelManagerUnit
{
	/// <summary>Implementation for type &quot;TAuditModelManagerReadEntry&quot;</summary>
	internal partial class TAuditModelManagerReadEntry : TStorageReadEntry
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : __n7c7a6a82ae39d148cbf8c363
		{
			/// <summary>
			/// Constructor for type &quot;TAuditModelManagerReadEntry.__Class&quot;
			/// </summary>
			public __Class()
			{
				// This handle names the same outer type that the factory method below constructs.
				FInstanceTypeHandle = typeof(TAuditModelManagerReadEntry).TypeHandle;
				// All five __Class types in this file assign this same parent value.
				FClassParent = __nb235c1e93c71e7796b98d39c;
			}

			static __Class()
			{
				// The static constructor runs once, so cgc holds a single shared instance.
				cgc = new __Class();
				// This forces the outer type's static setup to run now, not at its first use; if
				// that setup has already run, the call does nothing.
				RuntimeHelpers.RunClassConstructor(typeof(TAuditModelManagerReadEntry).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(IXMLEntryType aIndexNode, TStorageMetaData MetaData)
			{
				// The index node and metadata are passed to the constructor unchanged, and the new
				// entry is returned typed as object.
				return new TAuditModelManagerReadEntry(aIndexNode, MetaData);
			}
		}
	}

	/// <summary>Implementation for type &quot;TMvXmlFormArchiveReadEntry&quot;</summary>
	internal partial class TMvXmlFormArchiveReadEntry : TStorageReadEntry
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : __n7c7a6a82ae39d148cbf8c363
		{
			/// <summary>
			/// Constructor for type &quot;TMvXmlFormArchiveReadEntry.__Class&quot;
			/// </summary>
			public __Class()
			{
				// This follows the same pattern as the block above, applied to
				// TMvXmlFormArchiveReadEntry.
				FInstanceTypeHandle = typeof(TMvXmlFormArchiveReadEntry).TypeHandle;
				FClassParent = __nb235c1e93c71e7796b98d39c;
			}

			static __Class()
			{
				// This single instance is kept in cgd.
				cgd = new __Class();
				RuntimeHelpers.RunClassConstructor(typeof(TMvXmlFormArchiveReadEntry).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(IXMLEntryType aIndexNode, TStorageMetaData MetaData)
			{
				return new TMvXmlFormArchiveReadEntry(aIndexNode, MetaData);
			}
		}
	}

	/// <summary>Implementation for type &quot;TAccessArchiveReadEntry&quot;</summary>
	internal partial class TAccessArchiveReadEntry : TStorageReadEntry
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class __Class : __n7c7a6a82ae39d148cbf8c363
		{
			/// <summary>
			/// Constructor for type &quot;TAccessArchiveReadEntry.__Class&quot;
			/// </summary>
			public __Class()
			{
				// This is the same pattern again, for TAccessArchiveReadEntry.
				FInstanceTypeHandle = typeof(TAccessArchiveReadEntry).TypeHandle;
				FClassParent = __nb235c1e93c71e7796b98d39c;
			}

			static __Class()
			{
				// This single instance is kept in cge.
				cge = new __Class();
				RuntimeHelpers.RunClassConstructor(typeof(TAccessArchiveReadEntry).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(IXMLEntryType aIndexNode, TStorageMetaData MetaData)
			{
				return new TAccessArchiveReadEntry(aIndexNode, MetaData);
			}
		}
	}

	/// <summary>Implementation for type &quot;TClientInfoArchiveReadEntry&quot;</summary>
	internal partial class TClientInfoArchiveReadEntry : TStorageReadEntry
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : __n7c7a6a82ae39d148cbf8c363
		{
			/// <summary>
			/// Constructor for type &quot;TClientInfoArchiveReadEntry.__Class&quot;
			/// </summary>
			public __Class()
			{
				FInstanceTypeHandle = typeof(TClientInfoArchiveReadEntry).TypeHandle;
				FClassParent = __nb235c1e93c71e7796b98d39c;
			}

			static __Class()
			{
				// This single instance for TClientInfoArchiveReadEntry is kept in cgf.
				cgf = new __Class();
				RuntimeHelpers.RunClassConstructor(typeof(TClientInfoArchiveReadEntry).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(IXMLEntryType aIndexNode, TStorageMetaData MetaData)
			{
				return new TClientInfoArchiveReadEntry(aIndexNode, MetaData);
			}
		}
	}

	/// <summary>Implementation for type &quot;TImportHistoryArchiveReadEntry&quot;</summary>
	internal partial class TImportHistoryArchiveReadEntry : TStorageReadEntry
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class __Class : __n7c7a6a82ae39d148cbf8c363
		{
			/// <summary>
			/// Constructor for type &quot;TImportHistoryArchiveReadEntry.__Class&quot;
			/// </summary>
			public __Class()
			{
				FInstanceTypeHandle = typeof(TImportHistoryArchiveReadEntry).TypeHandle;
				FClassParent = __nb235c1e93c71e7796b98d39c;
			}

			static __Class()
			{
				// This single instance for TImportHistoryArchiveReadEntry is kept in cgg.
				cgg = new __Class();
				RuntimeHelpers.RunClassConstructor(typeof(TImportHistoryArchiveReadEntry).TypeHandle);
			}

			public override object __n44d8890f883820620ec58307(IXMLEntryType aIndexNode, TStorageMetaData MetaData)
			{
				// This factory has the same shape as the ones above, returning a new
				// TImportHistoryArchiveReadEntry.
				return new TImportHistoryArchiveReadEntry(aIndexNode, MetaData);
			}
		}
	}
}
