/*
 * Stores the audit storage unit's model manager as a single storage entry. OkToWrite decides
 * whether the entry is written, WriteFirst saves all the models into one memory stream, and the
 * other members add nothing.
 */
using Borland.Delphi;
using StorageTypes;

namespace AuditModelManagerUnit
{
	/// <summary>
	/// Writes the audit document's models into its storage file, as the entry TAuditModelManagerReadEntry reads back.
	/// </summary>
	[TUnitName("AuditModelManagerUnit")]
	public class TAuditModelManagerWriteEntry : IStorageWriteEntry
	{
		readonly AuditStorageUnit.TAuditStorageUnit FAuditStorageUnit;

		public TAuditModelManagerWriteEntry(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
		{
			FAuditStorageUnit = AuditStorageUnit;
		}

		public string GetDescription()
		{
			return "Audit models";
		}

		public string GetEntryType()
		{
			// The type is the read entry's own constant, so what is written here is found again by
			// TAuditModelManagerReadEntry.
			return TAuditModelManagerReadEntry.EntryType;
		}

		/// <summary>A document without models has nothing to write.</summary>
		public bool OkToWrite()
		{
			return FAuditStorageUnit.ModelManager.Model != null;
		}

		public void WriteChildren(IWriteManager aWriteManager, StorageXmlIndexUnit.IXMLEntryType aParentEntry, TWriteSettings aSettings)
		{
		}

		public Borland.Vcl.TStream WriteFirst(TWriteSettings aSettings)
		{
			Borland.Vcl.TMemoryStream Result = new Borland.Vcl.TMemoryStream();
			// The storage unit's AppVersion goes into the save; the read entry likewise loads with
			// its storage unit's AppVersion.
			FAuditStorageUnit.ModelManager.SaveToStream(FAuditStorageUnit.AppVersion, Result);
			return Result;
		}

		public Borland.Vcl.TStream WriteNext(TWriteSettings aSettings)
		{
			// Null ends the entry: WriteFirst already gave all its data.
			return null;
		}

		public void WriteToIndex(Borland.Vcl.IXMLNode aNode, TWriteSettings aSettings)
		{
		}
	}
}
