/*
 * Holds one duplicate journal entry found during a SIE import as four strings, which can be saved
 * to and loaded from XML child elements and printed as one report row. The date becomes display
 * text once, at construction, so Read and Write move plain text and never parse or format a date.
 */
using Borland.Delphi;
    using AlreVia;
    using ReportTypesUnit;
    using System.Collections.Generic;
    using System.Xml;
using WeltaTix.Classes;
    namespace WeltaTix.Modules.Imports.Sie
    {
        public class DuplicateJournalEntryError : ISieImportControlServiceUnit.TSieImportError
        {
            /// <summary>
            /// Every field starts as an empty string, so Write and PrintRow get non-null text when
            /// no values were supplied.
            /// </summary>
            public DuplicateJournalEntryError()
            {
                JournalId = "";
                JournalEntryId = "";
                JournalEntryText = "";
                JournalEntryDate = "";
            }

            public DuplicateJournalEntryError(string journalId, string journalEntryId, string journalEntryText, TDateTime journalEntryDate)
            {
                JournalId = journalId;
                JournalEntryId = journalEntryId;
                JournalEntryText = journalEntryText;
                JournalEntryDate = SieImportControl.VisualDate(journalEntryDate);
            }

            public override void Read(XmlNode element)
            {
                JournalId = XmlHelper.GetTextElement(element, "journal-id");
                JournalEntryId = XmlHelper.GetTextElement(element, "journal-entry-id");
                JournalEntryText = XmlHelper.GetTextElement(element, "journal-entry-text");
                // The date is read back as the stored text Write emitted, so a Write followed by a
                // Read gives back the same four values.
                JournalEntryDate = XmlHelper.GetTextElement(element, "journal-entry-date");
            }

            public override void Write(XmlNode element)
            {
                XmlHelper.AddTextElement(element, "journal-id", JournalId);
                XmlHelper.AddTextElement(element, "journal-entry-id", JournalEntryId);
                XmlHelper.AddTextElement(element, "journal-entry-text", JournalEntryText);
                XmlHelper.AddTextElement(element, "journal-entry-date", JournalEntryDate);
            }

            public override void PrintRow(TCyveviaReport report, List<double> posList)
            {
                // The identifier and entry number are joined with no separator into the first
                // column. posList needs at least three positions, or the indexer throws.
                report.TextPrint($"{JournalId}{JournalEntryId}", posList[0]);
                report.TextPrint(JournalEntryDate, posList[1]);
                report.TextPrint(JournalEntryText, posList[2]);
            }

            public string JournalId { get; private set; }
            public string JournalEntryId { get; private set; }
            public string JournalEntryText { get; private set; }
            public string JournalEntryDate { get; private set; }
        }
    }
