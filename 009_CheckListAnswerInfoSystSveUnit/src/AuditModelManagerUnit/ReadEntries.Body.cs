using StorageTypes;
using StorageXmlIndexUnit;

namespace AuditModelManagerUnit
{
	/// <summary>
	/// The audit document's models as the storage file holds them (entry "AuditModelManager"): read back into the storage
	/// unit the entry is read into, replacing its models.
	/// </summary>
	internal partial class TAuditModelManagerReadEntry
	{
		public const string EntryType = "AuditModelManager";

		public partial class __Class
		{
			public static __Class cgc;
		}

		public TAuditModelManagerReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
		{
		}

		public override bool ReadChildren(IReadManager aReadManager, object aInfo)
		{
			AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = ((PelviZo.TMEPStorageUnit)aInfo).Owner as AuditStorageUnit.TAuditStorageUnit;
			if (AuditStorageUnit == null)
				return false;
			Borland.Vcl.TMemoryStream Data = new Borland.Vcl.TMemoryStream();
			try
			{
				if (!aReadManager.ReadEntryData(this, Data))
					return false;
				Data.Position = 0;
				AuditStorageUnit.ModelManager.LoadFromStream(AuditStorageUnit.AppVersion, Data);
			}
			finally
			{
				Data.Free();
			}
			return base.ReadChildren(aReadManager, aInfo);
		}
	}

	// The other entry kinds of the unit: read by nothing yet (no kind of them is registered).
	internal partial class TMvXmlFormArchiveReadEntry
	{
		public partial class __Class
		{
			public static __Class cgd;
		}

		public TMvXmlFormArchiveReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
		{
		}
	}

	internal partial class TAccessArchiveReadEntry
	{
		public partial class __Class
		{
			public static __Class cge;
		}

		public TAccessArchiveReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
		{
		}
	}

	internal partial class TClientInfoArchiveReadEntry
	{
		public partial class __Class
		{
			public static __Class cgf;
		}

		public TClientInfoArchiveReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
		{
		}
	}

	internal partial class TImportHistoryArchiveReadEntry
	{
		public partial class __Class
		{
			public static __Class cgg;
		}

		public TImportHistoryArchiveReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
		{
		}
	}
}
