/*
 * Prints a compact report of a list of field notes, grouped under geographic titles. The
 * constructor gets the report generator manager for the storage unit, loads the title through the
 * key declared in FieldNotePrintUnit, and keeps the list and the header callback. Body writes a
 * heading, then walks the list once, printing a title row only when a note's GeographicTitle
 * differs from the previous note's.
 */
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Delphi;
using FieldNotesTypes;
using FormatListUnit;
using ReportGeneratorManagerUnit;
using DataProviderInterfaceUnit;
using FieldNoteUnit;
using FieldNoteListUnit;
using CyveviaFormattingUnit;
using PelviZo;
using AlreVia;
using ReportTypesUnit;
using FieldNotesStrings;

namespace FieldNotePrintUnit {
    [TUnitName("FieldNotePrintUnit")]
    public class TFieldNotesPrintCompact : FieldNotePrintUnit.TFieldNotesPrintBase
	{

		#region Instance fields

		/// <summary>
		/// Body prints these notes in list order, so they must be sorted by GeographicTitle for
		/// each title to appear only once.
		/// </summary>
		internal FieldNoteListUnit.TFieldNoteList FFieldNoteList;

		#endregion

		#region Constructors and destructors

		public TFieldNotesPrintCompact(PelviZo.TMEPStorageUnit aStorageUnit, DataProviderInterfaceUnit.IDataProvider DataProvider, FieldNoteListUnit.TFieldNoteList aFieldNoteList, FieldNotesTypes.TPrintFieldNoteHeader aPrintFieldNoteHeaderEvent)
			: base(ReportGeneratorManagerUnit.TReportGeneratorManager.GetInstance(aStorageUnit), DataProvider, Borland.Delphi.Units.System.LoadResourceString(typeof(FieldNotePrintUnit.Units.FieldNotePrintUnit), "FieldNotePrintUnit:rsFieldNotesReportTitle"))
		{
			FStorageUnit = aStorageUnit;
			FFieldNoteList = aFieldNoteList;
			FOnPrintHeader = aPrintFieldNoteHeaderEvent;
		}

		public override void Destroy()
		{
			// This guard stops a second Destroy call from running the base teardown again.
			if (!Disposed_)
			{
				base.Destroy();
				Disposed_ = true;
			}
		}

		#endregion

		#region Methods

		public override void Body()
		{
			TextPrint(Borland.Delphi.Units.System.LoadResourceString(typeof(FieldNotesStrings.Units.FieldNotesStrings), "FieldNotesStrings:PrntAllFieldNotesStr"), 0F, "H2", TTabAlignment.taLeft);
			NewRow(TRowSpacing.rsDouble);
			string Title = "";
			int TempIdx;
			int stop;
			TempIdx = 0;
			// For an empty list stop is -1, which is below TempIdx, so the loop is skipped;
			// otherwise stop is raised to Count, and the do-while covers indices 0 to Count-1.
			stop = FFieldNoteList.Count - 1;
			if (stop >= TempIdx)
			{
				++stop;
				do {
					// Title starts empty, so a first note with an empty GeographicTitle gets no
					// title row; for example, titles A, A, B print title rows before notes 0 and
					// 2.
					if (Borland.Delphi.Units.System.StrCmp(Title, FFieldNoteList[TempIdx].GeographicTitle) != 0)
					{
						NewRow(TRowSpacing.rsOneAndHalf);
						TextPrint(FFieldNoteList[TempIdx].GeographicTitle, 0F, "BL", TTabAlignment.taLeft);
						NewRow();
						Title = FFieldNoteList[TempIdx].GeographicTitle;
					}
					
					PrintContentsOfFieldNote(FFieldNoteList[TempIdx]);
					NewRow(TRowSpacing.rsDouble);
					
					++TempIdx;
				} while (TempIdx != stop);
			}
		}

		#endregion
	}
}
