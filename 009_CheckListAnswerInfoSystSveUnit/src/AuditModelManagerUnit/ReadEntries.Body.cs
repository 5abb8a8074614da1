using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using ISieImportControlServiceUnit;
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

	// The form, access and client-info archive entry kinds of the unit are read by nothing yet (no kind of them is registered).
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

	/// <summary>
	/// The document's import history as the storage file holds it (entry "ImportHistoryArchive", written by
	/// TImportHistoryArchiveWriteEntry): read back into the import control of the storage unit's audit manager, replacing
	/// its imports. The imports, their errors and journals are made by the SIE import control the program registers; with
	/// none registered the history is left as it is.
	/// </summary>
	internal partial class TImportHistoryArchiveReadEntry
	{
		public const string EntryType = "ImportHistoryArchive";

		public partial class __Class
		{
			public static __Class cgg;
		}

		public TImportHistoryArchiveReadEntry(IXMLEntryType aIndexNode, TStorageMetaData MetaData) : base(aIndexNode, MetaData)
		{
		}

		public override bool ReadChildren(IReadManager aReadManager, object aInfo)
		{
			ISieImportControlService Control = ServiceProviderUnit.TServiceProvider.GetInstance().GetServices<ISieImportControlService>();
			AuditStorageUnit.TAuditStorageUnit AuditStorageUnit = ((PelviZo.TMEPStorageUnit)aInfo).Owner as AuditStorageUnit.TAuditStorageUnit;
			if (Control == null || AuditStorageUnit == null)
				return true;
			Borland.Vcl.TMemoryStream Data = new Borland.Vcl.TMemoryStream();
			if (!aReadManager.ReadEntryData(this, Data))
				return false;
			Data.Position = 0;
			XmlDocument Doc = new XmlDocument();
			Doc.Load((System.IO.Stream)Data);
			List<IImportHistory> History = AuditStorageUnit.AuditManager.InsertImportControlModel().ImportHistory;
			History.Clear();
			foreach (XmlElement ImportElement in Doc.DocumentElement.SelectNodes("import"))
			{
				IImportHistory Import = Control.NewImportHistory();
				Import.FileName = ImportElement.GetAttribute("file-name");
				Import.ImportDate = double.Parse(ImportElement.GetAttribute("import-date"), CultureInfo.InvariantCulture);
				foreach (XmlElement ErrorElement in ImportElement.SelectNodes("error"))
				{
					TSieImportError Error = (TSieImportError)Activator.CreateInstance(Type.GetType(ErrorElement.GetAttribute("class"), true));
					Error.Read(ErrorElement);
					Import.Errors.Add(Error);
				}
				foreach (XmlElement JournalElement in ImportElement.SelectNodes("journal"))
				{
					IJournalImportInfo Journal = Control.NewJournalImportInfo(JournalElement.GetAttribute("id"));
					Journal.IntervallStart = JournalElement.GetAttribute("intervall-start");
					Journal.IntervallEnd = JournalElement.GetAttribute("intervall-end");
					Journal.NoOfJournalEntries = int.Parse(JournalElement.GetAttribute("journal-entries"), CultureInfo.InvariantCulture);
					Journal.NoOfLedgerEntries = int.Parse(JournalElement.GetAttribute("ledger-entries"), CultureInfo.InvariantCulture);
					Journal.SumDebit = double.Parse(JournalElement.GetAttribute("sum-debit"), CultureInfo.InvariantCulture);
					Journal.SumCredit = double.Parse(JournalElement.GetAttribute("sum-credit"), CultureInfo.InvariantCulture);
					foreach (XmlNode Id in JournalElement.SelectNodes("missing"))
						Journal.MissingJournalEntryIds.Add(Id.InnerText);
					foreach (XmlNode Id in JournalElement.SelectNodes("double"))
						Journal.DoubbleJournalEntryIds.Add(Id.InnerText);
					Import.JournalInfos.Add(Journal);
				}
				History.Add(Import);
			}
			return true;
		}
	}
}
