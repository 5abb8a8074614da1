using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using Borland.Delphi;
using ISieImportControlServiceUnit;
using StorageTypes;

namespace AuditModelManagerUnit
{
	/// <summary>
	/// Writes the document's import history (its audit manager's import control) into its storage file, as the entry
	/// TImportHistoryArchiveReadEntry reads back: an "import" element for each import (the file and date), holding an
	/// "error" element for each error its checks found (naming the error's class, its fields as the error writes them) and
	/// a "journal" element for what it brought of each journal.
	/// </summary>
	[TUnitName("AuditModelManagerUnit")]
	public class TImportHistoryArchiveWriteEntry : IStorageWriteEntry
	{
		readonly AuditStorageUnit.TAuditStorageUnit FAuditStorageUnit;

		public TImportHistoryArchiveWriteEntry(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit)
		{
			FAuditStorageUnit = AuditStorageUnit;
		}

		List<IImportHistory> History
		{
			get { return FAuditStorageUnit.AuditManager.InsertImportControlModel().ImportHistory; }
		}

		public string GetDescription()
		{
			return "Import history";
		}

		public string GetEntryType()
		{
			return TImportHistoryArchiveReadEntry.EntryType;
		}

		/// <summary>A document without imports has nothing to write.</summary>
		public bool OkToWrite()
		{
			return History.Count > 0;
		}

		public void WriteChildren(IWriteManager aWriteManager, StorageXmlIndexUnit.IXMLEntryType aParentEntry, TWriteSettings aSettings)
		{
		}

		public Borland.Vcl.TStream WriteFirst(TWriteSettings aSettings)
		{
			XmlDocument Doc = new XmlDocument();
			XmlNode Root = Doc.AppendChild(Doc.CreateElement("import-history"));
			foreach (IImportHistory Import in History)
			{
				XmlElement ImportElement = (XmlElement)Root.AppendChild(Doc.CreateElement("import"));
				ImportElement.SetAttribute("file-name", Import.FileName);
				ImportElement.SetAttribute("import-date", Import.ImportDate.Value.ToString("R", CultureInfo.InvariantCulture));
				foreach (TSieImportError Error in Import.Errors)
				{
					XmlElement ErrorElement = (XmlElement)ImportElement.AppendChild(Doc.CreateElement("error"));
					ErrorElement.SetAttribute("class", Error.GetType().FullName + ", " + Error.GetType().Assembly.GetName().Name);
					Error.Write(ErrorElement);
				}
				foreach (IJournalImportInfo Journal in Import.JournalInfos)
				{
					XmlElement JournalElement = (XmlElement)ImportElement.AppendChild(Doc.CreateElement("journal"));
					JournalElement.SetAttribute("id", Journal.JournalId);
					JournalElement.SetAttribute("intervall-start", Journal.IntervallStart);
					JournalElement.SetAttribute("intervall-end", Journal.IntervallEnd);
					JournalElement.SetAttribute("journal-entries", Journal.NoOfJournalEntries.ToString(CultureInfo.InvariantCulture));
					JournalElement.SetAttribute("ledger-entries", Journal.NoOfLedgerEntries.ToString(CultureInfo.InvariantCulture));
					JournalElement.SetAttribute("sum-debit", Journal.SumDebit.ToString("R", CultureInfo.InvariantCulture));
					JournalElement.SetAttribute("sum-credit", Journal.SumCredit.ToString("R", CultureInfo.InvariantCulture));
					foreach (string Id in Journal.MissingJournalEntryIds)
						JournalElement.AppendChild(Doc.CreateElement("missing")).InnerText = Id;
					foreach (string Id in Journal.DoubbleJournalEntryIds)
						JournalElement.AppendChild(Doc.CreateElement("double")).InnerText = Id;
				}
			}
			Borland.Vcl.TMemoryStream Result = new Borland.Vcl.TMemoryStream();
			Doc.Save((System.IO.Stream)Result);
			return Result;
		}

		public Borland.Vcl.TStream WriteNext(TWriteSettings aSettings)
		{
			return null;
		}

		public void WriteToIndex(Borland.Vcl.IXMLNode aNode, TWriteSettings aSettings)
		{
		}
	}
}
