/*
 * Prints a report on top of TCyveviaReport. The constructor gives the base the data provider of
 * the audit storage unit and a fixed caption. Header prints the name and ssn fields, a page number
 * and a financial-year title. PrintErrorSummary and PrintBodyContent read caption lines from text
 * files by fixed index and place model values at column positions derived from GlueToRightMargin;
 * PrintBodyContent hands a five-column grid to PrintTable, which wraps each cell and prints the
 * wrapped lines side by side. The Add* helpers build a running text by returning a longer copy of
 * the string passed in.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace PrintTotalAuditPlanUnit
{
	[Borland.Delphi.TUnitName("PrintTotalAuditPlanUnit")]
	public class TTotalAuditPlanNor : AlreVia.TCyveviaReport
	{
		  internal Borland.Vcl.TObjectList FList;

		  internal MvRoutineDescriptionUnit.TMvRoutineDescriptionModel FFormData;
		  /// <summary>
		  /// Storage unit given to the constructor. Every printing method casts it to
		  /// TAuditStorageUnit, so it must be of that type.
		  /// </summary>
		  internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
		  /// <summary>
		  /// Font code passed to the print calls for ordinary body text and numbers.
		  /// </summary>
		  internal const string cFontSizeNormal = "NM";
		  /// <summary>
		  /// Font code passed to the print calls for headings, column captions and post names.
		  /// </summary>
		  internal const string cFontSizeCaption = "BM";
		  /// <summary>
		  /// Line break placed between a header and its text by the Add* string builders.
		  /// </summary>
		  internal const string cCrLf = "\r\n";
		  internal const char cSpace = ' ';

		/// <summary>
		/// Returns true only when a navigation item with this Guid is found and reports itself
		/// visible for the storage unit; an unknown Guid gives false rather than an error. The
		/// lookup goes straight to the storage unit, whereas AddCheckListFields searches the model
		/// returned by GetTreeModel(false).
		/// </summary>
		internal bool CheckTreeItem([System.Runtime.InteropServices.In] string Guid)
		{
			MvNavigationTreeUnit.TItemMd aItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(Guid, FAppStorageUnit);
			return ((aItemMd != null) && aItemMd.GetVisible(FAppStorageUnit));
		}

		/// <summary>
		/// Appends a tree item's note and conclusion texts under one Header. Example: with
		/// TotalTextSoFar empty, note "A", conclusion "B" and Header "H", the note step gives
		/// CrLf+"H"+CrLf+"A". The conclusion step then adds three spaces and "B" without repeating
		/// the header. If only the conclusion is filled, the result is CrLf+"H"+CrLf+"B".
		/// </summary>
		internal string AddCheckListFields([System.Runtime.InteropServices.In] string Header, [System.Runtime.InteropServices.In] string TreeGuid, [System.Runtime.InteropServices.In] string NoteAddress, [System.Runtime.InteropServices.In] string ConclusionAddress, [System.Runtime.InteropServices.In] string TotalTextSoFar)
		{
			AuditStorageUnit.TAuditStorageUnit aAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit;
			MvNavigationTreeUnit.TItemMd ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(TreeGuid, aAppStorageUnit.GetTreeModel(false));
			bool NoteFound = false;
			// Unknown or hidden items return TotalTextSoFar unchanged, and so does an empty
			// address. A model that is not a TStrMd, or is blank after trimming, adds nothing.
			if ((ItemMd != null) && ItemMd.GetVisible(aAppStorageUnit))
			{
				if (!StringHelper.Equals(NoteAddress, ""))
				{
					MvModelUnit.TMd Model = aAppStorageUnit.ModelManager.GetModelWithAddress(NoteAddress);
					if ((Model != null) && (Model is MvModelUnit.TStrMd) && !StringHelper.Equals(SysUtils.Trim(((MvModelUnit.TStrMd) Model).Value), ""))
					{
						// The three-space separator is added only when earlier text exists, and it
						// comes before the line break that opens the new header.
						if (!StringHelper.Equals(TotalTextSoFar, "")) TotalTextSoFar = TotalTextSoFar + "   ";
						TotalTextSoFar = TotalTextSoFar + cCrLf + Header + cCrLf + SysUtils.Trim(((MvModelUnit.TStrMd) Model).Value);
						NoteFound = true;
					}
				}
				if (!StringHelper.Equals(ConclusionAddress, ""))
				{
					MvModelUnit.TMd Model = aAppStorageUnit.ModelManager.GetModelWithAddress(ConclusionAddress);
					if ((Model != null) && (Model is MvModelUnit.TStrMd) && !StringHelper.Equals(SysUtils.Trim(((MvModelUnit.TStrMd) Model).Value), ""))
					{
						if (!StringHelper.Equals(TotalTextSoFar, "")) TotalTextSoFar = TotalTextSoFar + "   ";
						// NoteFound keeps the header from appearing twice: the conclusion is
						// joined to the note on the same line after the three spaces.
						if (NoteFound) TotalTextSoFar = TotalTextSoFar + SysUtils.Trim(((MvModelUnit.TStrMd) Model).Value);
						else TotalTextSoFar = TotalTextSoFar + cCrLf + Header + cCrLf + SysUtils.Trim(((MvModelUnit.TStrMd) Model).Value);
					}
				}
			}
			return TotalTextSoFar;
		} // AddCheckListFields

		 /// <summary>
		 /// Returns TotalTextSoFar followed by PreFieldText, an optional header line and the
		 /// trimmed value of the string model at StrMdAddress. Example: TotalTextSoFar "X",
		 /// PreFieldText CrLf, Header "H" and value " v " give "X"+CrLf+"H"+CrLf+"v". A blank
		 /// Header gives "X"+CrLf+"v".
		 /// </summary>
		 internal string AddFieldText([System.Runtime.InteropServices.In] string Header, [System.Runtime.InteropServices.In] string StrMdAddress, [System.Runtime.InteropServices.In] string PreFieldText, [System.Runtime.InteropServices.In] string TotalTextSoFar)
		 {
			 MvModelUnit.TMd Model;
		AuditStorageUnit.TAuditStorageUnit aAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit) FAppStorageUnit; 
		 
		 	Model = aAppStorageUnit.ModelManager.GetModelWithAddress(StrMdAddress);
         	// The nested ifs have no braces, so each else belongs to the nearest open if. The
         	// first else covers a blank Header, the second a blank value, and the third a missing
         	// or non-TStrMd model. The last two return TotalTextSoFar untouched, and PreFieldText
         	// is not added either.
         	if ((Model != null) && (Model is MvModelUnit.TStrMd))
			if (!StringHelper.Equals(SysUtils.Trim(((MvModelUnit.TStrMd) Model).Value), ""))
			if (!StringHelper.Equals(SysUtils.Trim(Header), ""))
			return TotalTextSoFar + PreFieldText + Header + cCrLf + SysUtils.Trim(((MvModelUnit.TStrMd) Model).Value);
			else
			return TotalTextSoFar + PreFieldText + SysUtils.Trim(((MvModelUnit.TStrMd) Model).Value);
			else
			return TotalTextSoFar;
			else
			return TotalTextSoFar;
		 } // AddFieldText
		 
		 /// <summary>
		 /// Joins Header and TextBlock onto the running text. Example: TotalTextSoFar "T", Header
		 /// "H" and TextBlock "B" give "T"+CrLf+"H"+CrLf+"B". When TotalTextSoFar is blank after
		 /// trimming, the result starts at the header and drops that blank text. When TextBlock is
		 /// blank, only a line break is put in front of TotalTextSoFar. TextBlock itself is
		 /// appended untrimmed.
		 /// </summary>
		 internal string AddHeader([System.Runtime.InteropServices.In] string Header, [System.Runtime.InteropServices.In] string TextBlock, [System.Runtime.InteropServices.In] string TotalTextSoFar)
		 { // AddHeader
		 	if (!StringHelper.Equals(SysUtils.Trim(TextBlock), "") )
			if (!StringHelper.Equals(SysUtils.Trim( TotalTextSoFar), "") )
			return TotalTextSoFar +  cCrLf + Header + cCrLf + TextBlock ;
			else
			return Header + cCrLf + TextBlock ;
			else
			return  cCrLf + TotalTextSoFar ;
		 } // AddHeader

		internal void PrintRisks(bool TestIfOwnDoc) { }
		internal void PrintLetterToBoardAndPM() { }
		/// <summary>
		/// The cast runs before the base constructor, so a storage unit of another type throws
		/// InvalidCastException before FAppStorageUnit is stored.
		/// </summary>
		public TTotalAuditPlanNor(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) : base(((AuditStorageUnit.TAuditStorageUnit) AppStorageUnit).GetDataProvider(), "Totalkonklusjon")
		{
			FAppStorageUnit = AppStorageUnit;
		}


		/// <summary>
		/// Disposed_ makes repeated calls harmless: only the first call reaches base.Destroy, and
		/// the flag is set afterwards either way.
		/// </summary>
		public override void Destroy()
		{ // Destroy
			if (!Disposed_)
			{
				base.Destroy();
			}
			Disposed_ = true;
		} // Destroy

		/// <summary>
		/// Prints the header block. The first row holds the name field at the left and the page
		/// number right-aligned at the right margin. The ssn field follows on its own row, then a
		/// blank row, the year title in style "H2" and two more NewRow calls that leave space
		/// before the body.
		/// </summary>
		public override void Header(int aPage)
		{ // Header
			this.TextFieldPrint(new NaCyveviaAddressUnit.TNaCyveviaAddress("name"), 0, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign, false);
			PageNumberPrint("%P (%T)", GlueToRightMargin(), cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, null);
			NewRow();
			this.TextFieldPrint(new NaCyveviaAddressUnit.TNaCyveviaAddress("ssn"), 0, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign, false);
			NewRow();
			NewRow();
			// Both year bounds come from TCompData with argument 1 and are formatted into the
			// title through the two %s slots of SysUtils.Format.
			TextPrint(Borland.Vcl.Units.SysUtils.Format("Totalkonklusjon for regnskapsåret %s - %s", new object[] { CompDataUnit.TCompData.GetStartFinancialYear(this.FAppStorageUnit, 1), CompDataUnit.TCompData.GetEndFinancialYear(this.FAppStorageUnit, 1) }), 0, "H2", ReportTypesUnit.TTabAlignment.LeftAlign);
			NewRow();
			NewRow();
		} // Header

		public override void Body()
		{ // Body
		} // Body

		public override void Footer(int aPage) {
			base.Footer(aPage);
		} // Footer

		public void PrintErrorSummary([System.Runtime.InteropServices.In] string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd FormItemMd)
		{
			AuditStorageUnit.TAuditStorageUnit aAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit) this.FAppStorageUnit;
			Borland.Vcl.TStringList TextList = new Borland.Vcl.TStringList();
			CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
			CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame2 = new CyveviaRowFrameUnit.TCyveviaRowFrame();
			// Supplies every total and the per-post grid printed below. It is created before the
			// try and freed in the finally.
			MvErrorOnPostUnit.TTotalErrorOnPosts aTotalErrorOnPosts = new MvErrorOnPostUnit.TTotalErrorOnPosts(aAppStorageUnit, null);
			MvErrorNotationSummaryFrameUnit.TMvErrorNotationSummaryFrame TableFrame = new MvErrorNotationSummaryFrameUnit.TMvErrorNotationSummaryFrame(null);
			TableFrame.InitData(aTotalErrorOnPosts, aTotalErrorOnPosts.ErrorView);
			// One format object serves every NumberPrint call in both sections, so a change here
			// changes every figure the method prints.
			FormatListUnit.TFormatFloat FormatIntList = new FormatListUnit.TFormatFloat(CyveviaFormattingUnit.TShowZero.DashInText, CyveviaFormattingUnit.TShowThousandOptions.AlwaysHaveShow, "", false, CyveviaFormattingUnit.TDecimalSeparator.UseComma, 0, 0, FormatListUnit.TFormatFloat.TNegativeIndication.NegativeIsText);
			try
			{
				// The lines of this file are the labels. Indices 0 and 1 head the column pairs, 2
				// and 3 are the column captions, and 4 to 12 label the total rows.
				AuditPrint.Units.AuditPrint.FillStringListFromFile(TextList, "ErrorNotationSummary.txt");
				RowFrame.Columns = 5;
				// Layout: the label column takes 35% of the width and the rest is split into four
				// equal number columns. Example: with a margin of 180, cell 0 ends at Round(63.0)
				// = 63, i = (180 - 63) / 4 = 29 by integer division, and cells 1 to 4 end at 92,
				// 121, 150 and 179. Integer division can leave the last cell short of the margin.
				RowFrame.get_Cells(0).EndPosition = Convert.ToInt32(global::System.Math.Round(GlueToRightMargin() * 0.35));
				int i = (GlueToRightMargin() - RowFrame.get_Cells(0).EndPosition) / 4;
				RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(0).EndPosition + i;
				RowFrame.get_Cells(2).EndPosition = RowFrame.get_Cells(1).EndPosition + i;
				RowFrame.get_Cells(3).EndPosition = RowFrame.get_Cells(2).EndPosition + i;
				RowFrame.get_Cells(4).EndPosition = RowFrame.get_Cells(3).EndPosition + i;
				RowFrame2.Columns = 4;
				RowFrame2.get_Cells(0).EndPosition = RowFrame.get_Cells(0).EndPosition;
				RowFrame2.get_Cells(1).EndPosition = RowFrame.get_Cells(1).EndPosition;
				RowFrame2.get_Cells(2).EndPosition = RowFrame.get_Cells(2).EndPosition;
				// The two group headings are centred on the end of cell 1 and of cell 3, the
				// boundary inside each pair of number columns.
				TextPrint(((Borland.Vcl.TStrings) TextList)[0], RowFrame.get_Cells(1).EndPosition, cFontSizeCaption, ReportTypesUnit.TTabAlignment.CenterAlign);
				TextPrint(((Borland.Vcl.TStrings) TextList)[1], RowFrame.get_Cells(3).EndPosition, cFontSizeCaption, ReportTypesUnit.TTabAlignment.CenterAlign);
				NewRow();
				MemoTextSplitUnit.TMemoLines TextListDev = new MemoTextSplitUnit.TMemoLines();
				MemoTextSplitUnit.TMemoLines TextListClass = new MemoTextSplitUnit.TMemoLines();
				try {
					// Captions 2 and 3 are wrapped to the width of one number column, i. Each
					// wrapped line is printed twice, once for each column pair, centred at the
					// column's start plus i / 2. The loop runs until the longer of the two lists
					// is used up, so captions that wrap to different line counts still line up.
					TextListDev = LongTextSplit(((Borland.Vcl.TStrings) TextList)[2], 0, i, cFontSizeNormal, false);
					TextListClass = LongTextSplit(((Borland.Vcl.TStrings) TextList)[3], 0, i, cFontSizeNormal, false);
					for (int Line = 0; Line < TextListDev.Count || Line < TextListClass.Count; ++Line)
					{
						if (Line < TextListDev.Count)
						{
							TextPrint(TextListDev.get_Items(Line).JustGetText(), RowFrame.get_Cells(0).EndPosition + i / 2, cFontSizeNormal, ReportTypesUnit.TTabAlignment.CenterAlign);
							TextPrint(TextListDev.get_Items(Line).JustGetText(), RowFrame.get_Cells(2).EndPosition + i / 2, cFontSizeNormal, ReportTypesUnit.TTabAlignment.CenterAlign);
						}
						if (Line < TextListClass.Count)
						{
							TextPrint(TextListClass.get_Items(Line).JustGetText(), RowFrame.get_Cells(1).EndPosition + i / 2, cFontSizeNormal, ReportTypesUnit.TTabAlignment.CenterAlign);
							TextPrint(TextListClass.get_Items(Line).JustGetText(), RowFrame.get_Cells(3).EndPosition + i / 2, cFontSizeNormal, ReportTypesUnit.TTabAlignment.CenterAlign);
						}
						NewRow();
					}
				} finally
				{
					TextListDev.Free();
					TextListClass.Free();
				}
				// Each total row prints a label at the left and four values right-aligned at the
				// ends of cells 1 to 4. The values go in the order Dev, Class, Dev for previous
				// years and Class for previous years.
				TextPrint(((Borland.Vcl.TStrings) TextList)[4], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
				NumberPrint(aTotalErrorOnPosts.SumConfirmedDevError.Value, RowFrame.get_Cells(1).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumConfirmedClassError.Value, RowFrame.get_Cells(2).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumConfirmedDevError_PrevYears.Value, RowFrame.get_Cells(3).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumConfirmedClassError_PrevYears.Value, RowFrame.get_Cells(4).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NewRow();
				TextPrint(((Borland.Vcl.TStrings) TextList)[5], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
				NumberPrint(aTotalErrorOnPosts.SumCorrectedDevError.Value, RowFrame.get_Cells(1).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumCorrectedClassError.Value, RowFrame.get_Cells(2).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumCorrectedDevError_PrevYears.Value, RowFrame.get_Cells(3).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumCorrectedClassError_PrevYears.Value, RowFrame.get_Cells(4).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NewRow();
				TextPrint(((Borland.Vcl.TStrings) TextList)[6], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
				NumberPrint(aTotalErrorOnPosts.SumValueDifferencesDevError.Value, RowFrame.get_Cells(1).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumValueDifferencesClassError.Value, RowFrame.get_Cells(2).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumValueDifferencesDevError_PrevYears.Value, RowFrame.get_Cells(3).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumValueDifferencesClassError_PrevYears.Value, RowFrame.get_Cells(4).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NewRow();
				TextPrint(((Borland.Vcl.TStrings) TextList)[7], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
				NumberPrint(aTotalErrorOnPosts.SumCorrectedValueDifferencesDevError.Value, RowFrame.get_Cells(1).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumCorrectedValueDifferencesClassError.Value, RowFrame.get_Cells(2).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumCorrectedValueDifferencesDevError_PrevYears.Value, RowFrame.get_Cells(3).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumCorrectedValueDifferencesClassError_PrevYears.Value, RowFrame.get_Cells(4).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NewRow();
				TextPrint(((Borland.Vcl.TStrings) TextList)[8], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
				NumberPrint(aTotalErrorOnPosts.SumRemainingDevError.Value, RowFrame.get_Cells(1).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumRemainingClassError.Value, RowFrame.get_Cells(2).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumRemainingDevError_PrevYears.Value, RowFrame.get_Cells(3).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumRemainingClassError_PrevYears.Value, RowFrame.get_Cells(4).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NewRow();
				NewRow();
				NewRow();
				TextPrint(((Borland.Vcl.TStrings) TextList)[9], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
				NumberPrint(aTotalErrorOnPosts.SumDevErrorsFromPrevYear2.Value, RowFrame.get_Cells(1).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NewRow();
				NewRow();
				TextPrint(((Borland.Vcl.TStrings) TextList)[10], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
				NumberPrint(aTotalErrorOnPosts.SumDevError.Value, RowFrame.get_Cells(1).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.SumClassError.Value, RowFrame.get_Cells(2).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NewRow();
				TextPrint(((Borland.Vcl.TStrings) TextList)[11], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
				NumberPrint(aTotalErrorOnPosts.AcceptedDevError.Value, RowFrame.get_Cells(1).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.AcceptedClassError.Value, RowFrame.get_Cells(2).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NewRow();
				NewRow();
				TextPrint(((Borland.Vcl.TStrings) TextList)[12], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
				NumberPrint(aTotalErrorOnPosts.MarginDevError.Value, RowFrame.get_Cells(1).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(aTotalErrorOnPosts.MarginClassError.Value, RowFrame.get_Cells(2).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NewRow();
				NewRow();
				// The address BasicAddress + "/note" must resolve to a TStrMd: a missing model or
				// one of another type makes this line throw before anything below is printed.
				string Note = ((MvModelUnit.TStrMd) aAppStorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "note")).Value;
				// The note heading and the wrapped note print only when the file has more than 20
				// lines and the note is not empty.
				if ((((Borland.Vcl.TStrings) TextList).Count > 20) && !StringHelper.Equals(Note, ""))
				{
					TextPrint(((Borland.Vcl.TStrings) TextList)[20], 0, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign);
					LongTextPrint(Note, 0, GlueToRightMargin(), cFontSizeNormal);
				}
				this.NewRow();
				// RePaths decides whether the grid section starts on a new page or follows on the
				// same one.
				if (RePaths.Units.RePaths.GetIfPageBreaks())
				{
					NewPage();
				}

				// Second layout with six cells: a 30% text column, a 10-unit marker column and
				// four number columns. Example: with a margin of 180, cell 0 ends at 54 and cell 1
				// at 64, so i = (180 - 64) / 4 = 29. The remaining cells end at 93, 119, 154 and
				// 180. The -3, +6, -3 offsets cancel out, so cell 5 always ends at cell 1 + 4i.
				RowFrame.Columns = 6;
				RowFrame.get_Cells(0).EndPosition = Convert.ToInt32(global::System.Math.Round(GlueToRightMargin() * 0.3));
				RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(0).EndPosition + 10;
				i = (GlueToRightMargin() - RowFrame.get_Cells(1).EndPosition) / 4;
				RowFrame.get_Cells(2).EndPosition = RowFrame.get_Cells(1).EndPosition + i;
				RowFrame.get_Cells(3).EndPosition = RowFrame.get_Cells(2).EndPosition + i - 3;
				RowFrame.get_Cells(4).EndPosition = RowFrame.get_Cells(3).EndPosition + i + 6;
				RowFrame.get_Cells(5).EndPosition = RowFrame.get_Cells(4).EndPosition + i - 3;
				if (((Borland.Vcl.TStrings) TextList).Count > 13)
				{
					TextPrint(((Borland.Vcl.TStrings) TextList)[13], 0, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign);
				}
				NewRow();
				// The four column captions print only when the file has more than 17 lines.
				// Caption 16 heads both cell 3 and cell 5.
				if (((Borland.Vcl.TStrings) TextList).Count > 17)
				{
					TextPrint(((Borland.Vcl.TStrings) TextList)[14], RowFrame.get_Cells(0).EndPosition + 2, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign);
					TextPrint(((Borland.Vcl.TStrings) TextList)[15], RowFrame.get_Cells(2).EndPosition, cFontSizeCaption, ReportTypesUnit.TTabAlignment.RightAlign);
					TextPrint(((Borland.Vcl.TStrings) TextList)[16], RowFrame.get_Cells(3).EndPosition, cFontSizeCaption, ReportTypesUnit.TTabAlignment.RightAlign);
					TextPrint(((Borland.Vcl.TStrings) TextList)[17], RowFrame.get_Cells(4).EndPosition, cFontSizeCaption, ReportTypesUnit.TTabAlignment.RightAlign);
					TextPrint(((Borland.Vcl.TStrings) TextList)[16], RowFrame.get_Cells(5).EndPosition, cFontSizeCaption, ReportTypesUnit.TTabAlignment.RightAlign);
					NewRow();
				}
				string aText = "";
				double DevSum = 0;
				double ClassSum = 0;
				double CorrDevSum = 0;
				// Rows are grouped by consecutive equal "post" values. When the post changes, the
				// previous group's subtotal is printed, the sums are reset and the new post's
				// visual name is printed as a heading. Example: posts A, A, B with deviations 10,
				// 5, 7 print subtotal 15 before B's heading, and B's group then starts again from
				// 7. Equal posts that are not adjacent form separate groups.
				int LastRow = aTotalErrorOnPosts.AllErrorsGrid.RowCount() - 1;
				for (i = 0; i <= LastRow; )
				{
					// aText starts empty, so the first row opens a group only if its post is not
					// empty. The i != 0 test keeps a subtotal from printing before the first
					// group.
					if (!StringHelper.Equals(aText, ((MvModelUnit.TStrMd) ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)aTotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("post")).get_Value(i))).Value))
					{
						if (i != 0)
						{
							if (((Borland.Vcl.TStrings) TextList).Count > 19)
							{
								TextPrint(((Borland.Vcl.TStrings) TextList)[19], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
							}
							NumberPrint(DevSum, RowFrame.get_Cells(2).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
							NumberPrint(ClassSum, RowFrame.get_Cells(4).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
							NewRow();
							NewRow();
							ClassSum = 0;
							DevSum = 0;
						}
						aText = ((MvModelUnit.TStrMd) ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)aTotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("post")).get_Value(i))).Value;
						TextPrint(CompDataUnit.TAccountConnections.GetVisualPostAndName(this.FAppStorageUnit, aText), 0, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign);
						NewRow();
					}
					string NoteText;
					NoteText = ((MvModelUnit.TStrMd) ((MvModelUnit.TStrMd)((MvModelUnit.TColMd)aTotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("text")).get_Value(i))).Value;
					// The row text is limited to end 2 units before cell 0's end, so it cannot run
					// into the marker column.
					TextPrint(NoteText, 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign, RowFrame.get_Cells(0).EndPosition - 2, null);
					bool ifValueDiference = ((MvModelUnit.TBoolMd) ((MvModelUnit.TBoolMd)((MvModelUnit.TColMd)aTotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("value-diff")).get_Value(i))).Value;
					// Prints " X" in the marker column when the row's "value-diff" flag is set.
					// Otherwise a blank is printed.
					if (ifValueDiference) this.TextPrint(" X", RowFrame.get_Cells(0).EndPosition + 2, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
					else TextPrint(" ", RowFrame.get_Cells(0).EndPosition + 2, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);

					// Each row fills cells 2 to 5 with "deviation", "corr-deviation", "class" and
					// "corr-class". Only "deviation" and "class" are added to the group sums.
					// Every grid cell is cast to its model type, so a column of another type
					// throws.
					int DevError = ((MvModelUnit.TIntMd) ((MvModelUnit.TIntMd)((MvModelUnit.TColMd)aTotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("deviation")).get_Value(i))).Value;

					DevSum = DevSum + DevError;
					NumberPrint(DevError, RowFrame.get_Cells(2).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);

					DevError = ((MvModelUnit.TIntMd) ((MvModelUnit.TIntMd)((MvModelUnit.TColMd)aTotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("corr-deviation")).get_Value(i))).Value;
					CorrDevSum = DevError;
					NumberPrint(DevError, RowFrame.get_Cells(3).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);

					int ClassError = ((MvModelUnit.TIntMd) ((MvModelUnit.TIntMd)((MvModelUnit.TColMd)aTotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("class")).get_Value(i))).Value;
					ClassSum = ClassSum + ClassError;
					NumberPrint(ClassError, RowFrame.get_Cells(4).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);

					ClassError = ((MvModelUnit.TIntMd) ((MvModelUnit.TIntMd)((MvModelUnit.TColMd)aTotalErrorOnPosts.AllErrorsGrid.GetModelWithAddress("corr-class")).get_Value(i))).Value;
					NumberPrint(ClassError, RowFrame.get_Cells(5).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);

					NewRow();
					i++;
				}
				// The last group's subtotal is printed here because no post change follows it.
				// With an empty grid the row still prints, with zeros.
				if (((Borland.Vcl.TStrings) TextList).Count > 19)
				{
					TextPrint(((Borland.Vcl.TStrings) TextList)[19], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
				}
				NumberPrint(DevSum - CorrDevSum, RowFrame.get_Cells(2).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NumberPrint(ClassSum, RowFrame.get_Cells(4).EndPosition, cFontSizeNormal, ReportTypesUnit.TTabAlignment.RightAlign, FormatIntList);
				NewRow();
				NewRow();
				if (((Borland.Vcl.TStrings) TextList).Count > 18)
				{
					TextPrint(((Borland.Vcl.TStrings) TextList)[18], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
					NewRow();
				}
			} finally
			{
				// Frees every object created before the try, so they are released even when a
				// lookup or cast above throws.
				TextList.Free();
				RowFrame.Free();
				RowFrame2.Free();
				aTotalErrorOnPosts.Free();
				TableFrame.Free();
			}
		} // PrintErrorSummary
		public void PrintBodyContent([System.Runtime.InteropServices.In] string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd aMvFormItemMd, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
		{ // PrintBodyContent
			MvModelUnit.TGridMd FollowGridMd;
			Borland.Vcl.TStringList StrList = new Borland.Vcl.TStringList();
			AuditStorageUnit.TAuditStorageUnit aAppStorageUnit = (AuditStorageUnit.TAuditStorageUnit) this.FAppStorageUnit;
			try
			{
				AuditPrint.Units.AuditPrint.FillStringListFromFile(StrList, "FollowUp.txt");
				// The grid must exist and be a TGridMd, otherwise the column lookups on the next
				// lines fail.
				FollowGridMd = (MvModelUnit.TGridMd) aAppStorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "followup-endless");
				MvModelUnit.TColMd aCol1Md = (MvModelUnit.TColMd) FollowGridMd.GetModelWithAddress("caption");
				MvModelUnit.TColMd aCol2Md = (MvModelUnit.TColMd) FollowGridMd.GetModelWithAddress("col-note");
				MvModelUnit.TColMd aCol3Md = (MvModelUnit.TColMd) FollowGridMd.GetModelWithAddress("col-ref");
				MvModelUnit.TColMd aCol4Md = (MvModelUnit.TColMd) FollowGridMd.GetModelWithAddress("col-status");
				MvModelUnit.TColMd aCol5Md = (MvModelUnit.TColMd) FollowGridMd.GetModelWithAddress("col-clear");
				PrintTable(aCol1Md, aCol2Md, aCol3Md, aCol4Md, aCol5Md, StrList, FollowGridMd.RowCount());
				MvModelUnit.TMd LetterModel = aAppStorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "numbered-letter");
				if ((LetterModel != null) && LetterModel.ValueAsBoolean())
				{
					if (((Borland.Vcl.TStrings) StrList).Count > 6)
						TextPrint(((Borland.Vcl.TStrings) StrList)[6], 0, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
					NewRow();
				}
				string Sum = ((MvModelUnit.TStrMd) aAppStorageUnit.ModelManager.GetModelWithAddress(BasicAddress + "/" + "followup-summation")).Value;
				if ((((Borland.Vcl.TStrings) StrList).Count > 0) && !StringHelper.Equals(Sum, ""))
				{
					TextPrint(((Borland.Vcl.TStrings) StrList)[0], 0, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign);
					LongTextPrint(Sum, 0, GlueToRightMargin(), cFontSizeNormal);
				}
			} finally
			{
				StrList.Free();
			}
		} // PrintBodyContent
		
		/// <summary>
		/// Prints a wrapped five-column table: caption rows first, then one block of printed lines
		/// per grid row. When aNumberOfRows is 0 it prints nothing at all, not even the captions or
		/// the closing blank row.
		/// </summary>
		public void PrintTable([System.Runtime.InteropServices.In] MvModelUnit.TColMd aCol1Md, [System.Runtime.InteropServices.In] MvModelUnit.TColMd aCol2Md, [System.Runtime.InteropServices.In] MvModelUnit.TColMd aCol3Md, MvModelUnit.TColMd aCol4Md, [System.Runtime.InteropServices.In] MvModelUnit.TColMd aCol5Md, Borland.Vcl.TStringList StringList, [System.Runtime.InteropServices.In] int aNumberOfRows)
        {
            if (aNumberOfRows != 0)
            {
                CyveviaRowFrameUnit.TCyveviaRowFrame RowFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
                try
                {
                    int i;
                    // The column layout is set only when aCol1Md is given. Example: with a margin
                    // of 180, cell 0 ends at Round(59.4) = 59, then 99, 139 and 157, and cell 4
                    // ends at the right margin, 180. The second to fourth cells have fixed widths
                    // of 40, 40 and 18, and the last cell takes whatever width is left.
                    if (aCol1Md != null)
                    {
                        RowFrame.Columns = 5;
                        RowFrame.get_Cells(0).EndPosition = Convert.ToInt32(global::System.Math.Round(GlueToRightMargin() * 0.33));
                        RowFrame.get_Cells(1).EndPosition = RowFrame.get_Cells(0).EndPosition + 40;
                        RowFrame.get_Cells(2).EndPosition = RowFrame.get_Cells(1).EndPosition + 40;
                        RowFrame.get_Cells(3).EndPosition = RowFrame.get_Cells(2).EndPosition + 18;
                        RowFrame.get_Cells(4).EndPosition = GlueToRightMargin();
                    }
                    MemoTextSplitUnit.TMemoLines TextNumLines = new MemoTextSplitUnit.TMemoLines();
                    MemoTextSplitUnit.TMemoLines TextNumTopicLines = new MemoTextSplitUnit.TMemoLines();
                    MemoTextSplitUnit.TMemoLines TextNumNoteLines = new MemoTextSplitUnit.TMemoLines();
                    MemoTextSplitUnit.TMemoLines TextNumRefLines = new MemoTextSplitUnit.TMemoLines();
                    MemoTextSplitUnit.TMemoLines TextNumStatusLines = new MemoTextSplitUnit.TMemoLines();
                    MemoTextSplitUnit.TMemoLines TextCaption2 = new MemoTextSplitUnit.TMemoLines();
                    MemoTextSplitUnit.TMemoLines TextCaption3 = new MemoTextSplitUnit.TMemoLines();
                    MemoTextSplitUnit.TMemoLines TextCaption4 = new MemoTextSplitUnit.TMemoLines();
                    MemoTextSplitUnit.TMemoLines TextCaption5 = new MemoTextSplitUnit.TMemoLines();
                    MemoTextSplitUnit.TMemoLines TextCaption1 = new MemoTextSplitUnit.TMemoLines();
                    if (((Borland.Vcl.TStrings)StringList).Count >= 5)
                    {

                        TextCaption2 = LongTextSplit(((Borland.Vcl.TStrings)StringList)[1], 2, RowFrame.get_Cells(0).EndPosition - 2, cFontSizeNormal, false);

                        TextCaption3 = LongTextSplit(((Borland.Vcl.TStrings)StringList)[2], RowFrame.get_Cells(0).EndPosition, RowFrame.get_Cells(1).EndPosition - 2, cFontSizeNormal, false);
                        TextCaption4 = LongTextSplit(((Borland.Vcl.TStrings)StringList)[3], RowFrame.get_Cells(1).EndPosition + 2, RowFrame.get_Cells(2).EndPosition + 2 - 2, cFontSizeNormal, false);
                        TextCaption5 = LongTextSplit(((Borland.Vcl.TStrings)StringList)[4], RowFrame.get_Cells(2).EndPosition + 2, RowFrame.get_Cells(3).EndPosition + 2 - 2, cFontSizeNormal, false);
                        TextCaption1 = LongTextSplit(((Borland.Vcl.TStrings)StringList)[5], RowFrame.get_Cells(3).EndPosition + 2, RowFrame.get_Cells(4).EndPosition + 2 - 2, cFontSizeNormal, false);

                        // The number of caption rows is taken from the second column's wrapped
                        // caption. The other columns print a line only when their wrapped caption
                        // has one at that index.
                        int LastCaptionLine = TextCaption3.Count - 1;
                        for (i = 0; i <= LastCaptionLine; )
                        {
                            if (TextCaption2.Count > i) TextPrint(TextCaption2.get_Items(i).JustGetText(), 2, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign);
                            TextPrint(TextCaption3.get_Items(i).JustGetText(), RowFrame.get_Cells(0).EndPosition + 2, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign);
                            if (TextCaption4.Count > i) TextPrint(TextCaption4.get_Items(i).JustGetText(), RowFrame.get_Cells(1).EndPosition + 2, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign);
                            if (TextCaption5.Count > i) TextPrint(TextCaption5.get_Items(i).JustGetText(), RowFrame.get_Cells(2).EndPosition + 2, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign);
                            if (TextCaption1.Count > i) TextPrint(TextCaption1.get_Items(i).JustGetText(), RowFrame.get_Cells(3).EndPosition + 2, cFontSizeCaption, ReportTypesUnit.TTabAlignment.LeftAlign);
                            NewRow();
                            i++;
                        }
                    }
                    int LastRow = aNumberOfRows - 1;
                    // Each grid row wraps its five cells separately and prints them side by side,
                    // line by line, until the longest cell is used up. Example: if column 1 wraps
                    // to 2 lines and column 2 to 4, the row takes 4 printed lines and column 1 is
                    // blank on the last two.
                    for (i = 0; i <= LastRow; )
                    {
                        // Every cell value is cast to TStrMd, so all five columns must hold string
                        // models.
                        string Text1 = ((MvModelUnit.TStrMd)((MvModelUnit.TStrMd)aCol1Md.get_Value(i))).Value;
                        TextNumLines = LongTextSplit(Text1, 2, RowFrame.get_Cells(0).EndPosition - 2, cFontSizeNormal, false);
                        string Text2 = ((MvModelUnit.TStrMd)((MvModelUnit.TStrMd)aCol2Md.get_Value(i))).Value;
                        TextNumTopicLines = LongTextSplit(Text2, RowFrame.get_Cells(0).EndPosition, RowFrame.get_Cells(1).EndPosition - 2, cFontSizeNormal, false);
                        string Text3 = ((MvModelUnit.TStrMd)((MvModelUnit.TStrMd)aCol3Md.get_Value(i))).Value;
                        TextNumNoteLines = LongTextSplit(Text3, RowFrame.get_Cells(1).EndPosition + 2, RowFrame.get_Cells(2).EndPosition + 2 - 2, cFontSizeNormal, false);
                        string Text4 = ((MvModelUnit.TStrMd)((MvModelUnit.TStrMd)aCol4Md.get_Value(i))).Value;
                        TextNumRefLines = LongTextSplit(Text4, RowFrame.get_Cells(2).EndPosition + 2, RowFrame.get_Cells(3).EndPosition + 2 - 2, cFontSizeNormal, false);
                        string Text5 = ((MvModelUnit.TStrMd)((MvModelUnit.TStrMd)aCol5Md.get_Value(i))).Value;
                        TextNumStatusLines = LongTextSplit(Text5, RowFrame.get_Cells(3).EndPosition + 2, RowFrame.get_Cells(4).EndPosition + 2 - 2, cFontSizeNormal, false);
                        try
                        {
                            int j = 0;
                            while ((j < TextNumLines.Count) || (j < TextNumTopicLines.Count) || (j < TextNumNoteLines.Count) || (j < TextNumRefLines.Count) || (j < TextNumStatusLines.Count))
                            {
                                if (j < TextNumLines.Count) TextPrint(TextNumLines.get_Items(j).JustGetText(), 2, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
                                if (j < TextNumTopicLines.Count) TextPrint(TextNumTopicLines.get_Items(j).JustGetText(), RowFrame.get_Cells(0).EndPosition + 2, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
                                if (j < TextNumNoteLines.Count) TextPrint(TextNumNoteLines.get_Items(j).JustGetText(), RowFrame.get_Cells(1).EndPosition + 2, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
                                if (j < TextNumRefLines.Count) TextPrint(TextNumRefLines.get_Items(j).JustGetText(), RowFrame.get_Cells(2).EndPosition + 2, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
                                if (j < TextNumStatusLines.Count) TextPrint(TextNumStatusLines.get_Items(j).JustGetText(), RowFrame.get_Cells(3).EndPosition + 2, cFontSizeNormal, ReportTypesUnit.TTabAlignment.LeftAlign);
                                j++;
                                // Both branches call NewRow, so every wrapped line, the last one
                                // included, ends the printed row.
                                if ((j >= TextNumLines.Count) && (j >= TextNumTopicLines.Count) && (j >= TextNumRefLines.Count) && (j >= TextNumStatusLines.Count)) NewRow();
                                else NewRow();
                            }
                        }
                        finally
                        {
                            // FreeAndNil takes its argument by ref as an object, so each list goes
                            // through an object variable and is copied back as null.
                            object NumObj = TextNumLines;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref NumObj);
                            TextNumLines = NumObj as MemoTextSplitUnit.TMemoLines;
                            object TopicObj = TextNumTopicLines;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref TopicObj);
                            TextNumTopicLines = TopicObj as MemoTextSplitUnit.TMemoLines;
                            object NoteObj = TextNumNoteLines;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref NoteObj);
                            TextNumNoteLines = NoteObj as MemoTextSplitUnit.TMemoLines;
                            object RefObj = TextNumRefLines;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref RefObj);
                            TextNumRefLines = RefObj as MemoTextSplitUnit.TMemoLines;
                            object StatusObj = TextNumStatusLines;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref StatusObj);
                            TextNumStatusLines = StatusObj as MemoTextSplitUnit.TMemoLines;
                            object Caption2Obj = TextCaption2;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref Caption2Obj);
                            TextCaption2 = Caption2Obj as MemoTextSplitUnit.TMemoLines;
                            object Caption3Obj = TextCaption3;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref Caption3Obj);
                            TextCaption3 = Caption3Obj as MemoTextSplitUnit.TMemoLines;
                            object Caption4Obj = TextCaption4;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref Caption4Obj);
                            TextCaption4 = Caption4Obj as MemoTextSplitUnit.TMemoLines;
                            object Caption5Obj = TextCaption5;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref Caption5Obj);
                            TextCaption5 = Caption5Obj as MemoTextSplitUnit.TMemoLines;
                            object Caption1Obj = TextCaption1;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref Caption1Obj);
                            TextCaption1 = Caption1Obj as MemoTextSplitUnit.TMemoLines;
                        }
                        i++;
                    }
                }
                finally
                {
                    // The row frame is freed even if printing throws. The NewRow after it leaves a
                    // blank row below the table.
                    RowFrame.Free();
                }
                NewRow();
            }
        } // PrintTable
	} // TTotalAuditPlanNor
}
