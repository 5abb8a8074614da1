/*
 * Builds a printable audit plan report on top of TCyveviaReport: Header prints the name and ssn
 * fields, page numbering and a caption holding the start and end of the financial year, and
 * PrintControlGrid prints a three-column table from a grid model. The text helpers take a running
 * string, add trimmed values of string models found by address (optionally under a header line)
 * and return the new string, so calls are chained by passing each result into the next call. All
 * of them rely on FAppStorageUnit, set in the constructor and cast to TAuditStorageUnit where the
 * model manager is needed.
 */
namespace PrintOverallAuditPlanUnit {
    [Borland.Delphi.TUnitName(@"PrintOverallAuditPlanUnit")]
    public class TOverallAuditPlanNor : AlreVia.TCyveviaReport {
        internal Borland.Vcl.TObjectList FList;
        internal MvRoutineDescriptionUnit.TMvRoutineDescriptionModel FFormData;
        internal BaseAppStorageUnit.TBaseAppStorageUnit FAppStorageUnit;
        internal const string cFontSizeNormal = @"NM";
        internal const string cFontSizeCaption = @"BM";
        internal const string cCrLf = "\r\n";
        internal const char cSpace = ' ';
        /// <summary>
        /// True only when the tree item with this Guid exists and reports itself visible; a missing
        /// item counts as not visible.
        /// </summary>
        internal bool CheckTreeItem([System.Runtime.InteropServices.In] string Guid) {
            MvNavigationTreeUnit.TItemMd ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(Guid, FAppStorageUnit);
            return ((ItemMd != null) && ItemMd.GetVisible(FAppStorageUnit));
        }
        /// <summary>
        /// Appends a note and a conclusion under one header, and only if the tree item for TreeGuid
        /// is found in the tree model and is visible; otherwise TotalTextSoFar comes back
        /// unchanged. Example: total "A", note "n", conclusion "c", header "H" gives "A
        /// \r\nH\r\nn   c".
        /// </summary>
        internal string AddCheckListFields(string Header, string TreeGuid, string NoteAddress, string ConclusionAddress, string TotalTextSoFar) {
            AuditStorageUnit.TAuditStorageUnit AppStorageUnit_ = ((AuditStorageUnit.TAuditStorageUnit)(FAppStorageUnit));
            MvNavigationTreeUnit.TItemMd ItemMd;
            MvModelUnit.TMd Md_;
            // Set once the note has been written, so that a following conclusion is appended
            // without repeating the header.
            bool WrittenSomething = false;
            ItemMd = MvNavigationTreeUnit.TItemMd.FindItemMdFromGuid(TreeGuid, AppStorageUnit_.GetTreeModel(false));
            if ((ItemMd != null) && ItemMd.GetVisible(AppStorageUnit_)) {
                // A blank address skips the lookup, and a model that is missing, not a TStrMd or
                // only whitespace adds nothing.
                if (!string.IsNullOrEmpty(NoteAddress)) {
                    Md_ = AppStorageUnit_.ModelManager.GetModelWithAddress(NoteAddress);
                    if ((Md_ != null) && ((Md_ is MvModelUnit.TStrMd) && !string.IsNullOrEmpty(Borland.Vcl.Units.SysUtils.Trim((Md_ as MvModelUnit.TStrMd).Value)))) {
                        // Three spaces separate the new block from any earlier text, before the
                        // line break that starts the header.
                        if (!string.IsNullOrEmpty(TotalTextSoFar)) TotalTextSoFar = TotalTextSoFar + @"   ";
                        TotalTextSoFar = TotalTextSoFar + cCrLf + Header + cCrLf + Borland.Vcl.Units.SysUtils.Trim((Md_ as MvModelUnit.TStrMd).Value);
                        WrittenSomething = true;
                    }
                }
                if (!string.IsNullOrEmpty(ConclusionAddress)) {
                    Md_ = AppStorageUnit_.ModelManager.GetModelWithAddress(ConclusionAddress);
                    if ((Md_ != null) && ((Md_ is MvModelUnit.TStrMd) && !string.IsNullOrEmpty(Borland.Vcl.Units.SysUtils.Trim((Md_ as MvModelUnit.TStrMd).Value)))) {
                        if (!string.IsNullOrEmpty(TotalTextSoFar)) TotalTextSoFar = TotalTextSoFar + @"   ";
                        // When there was no note, the conclusion opens its own header block, just
                        // as the note would have.
                        if (WrittenSomething) TotalTextSoFar = TotalTextSoFar + Borland.Vcl.Units.SysUtils.Trim((Md_ as MvModelUnit.TStrMd).Value); else TotalTextSoFar = TotalTextSoFar + cCrLf + Header + cCrLf + Borland.Vcl.Units.SysUtils.Trim((Md_ as MvModelUnit.TStrMd).Value);
                    }
                }
            }
            return TotalTextSoFar;
        }
        /// <summary>
        /// Returns TotalTextSoFar + PreFieldText + Header + line break + trimmed value, leaving out
        /// Header and the break when Header is blank. It returns TotalTextSoFar unchanged if the
        /// model is missing, not a TStrMd, or whitespace only. The header is tested trimmed but
        /// appended as given.
        /// </summary>
        internal string AddFieldText(string Header, string StrMdAddress, string PreFieldText, string TotalTextSoFar) {
            MvModelUnit.TMd Model;
            AuditStorageUnit.TAuditStorageUnit AppStorageUnit_ = ((AuditStorageUnit.TAuditStorageUnit)(FAppStorageUnit));
            Model = AppStorageUnit_.ModelManager.GetModelWithAddress(StrMdAddress);
            if ((Model != null) && (Model is MvModelUnit.TStrMd))
                if (!string.IsNullOrEmpty(Borland.Vcl.Units.SysUtils.Trim((Model as MvModelUnit.TStrMd).Value)))
                    if (!string.IsNullOrEmpty(Borland.Vcl.Units.SysUtils.Trim(Header))) return TotalTextSoFar + PreFieldText + Header + cCrLf + Borland.Vcl.Units.SysUtils.Trim((Model as MvModelUnit.TStrMd).Value); else return TotalTextSoFar + PreFieldText + Borland.Vcl.Units.SysUtils.Trim((Model as MvModelUnit.TStrMd).Value); else return TotalTextSoFar; else return TotalTextSoFar;
        }
        /// <summary>
        /// Three cases: a blank TextBlock returns TotalTextSoFar with a line break in front of it;
        /// a blank TotalTextSoFar is dropped and the result starts with Header; otherwise Total +
        /// break + Header + break + TextBlock.
        /// </summary>
        internal string AddHeader(string Header, string TextBlock, string TotalTextSoFar) {
            if (!string.IsNullOrEmpty(Borland.Vcl.Units.SysUtils.Trim(TextBlock)))
                if (!string.IsNullOrEmpty(Borland.Vcl.Units.SysUtils.Trim(TotalTextSoFar))) return TotalTextSoFar + cCrLf + Header + cCrLf + TextBlock; else return Header + cCrLf + TextBlock;
            else
                return cCrLf + TotalTextSoFar;
        }
        internal void PrintRisks(bool TestIfOwnDoc) {
        }
        /// <summary>
        /// Prints a headed three-column table from the grid at aGridAddress. Column captions are
        /// lines of CompanyDescriptionCommon.txt, and nothing is printed when that file cannot be
        /// read into GSL.
        /// </summary>
        internal void PrintControlGrid(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aHeadline, string aGridAddress) {
            int I;
            MvModelUnit.TGridMd Gr;
            int RowNo;
            Borland.Vcl.TStringList GSL;
            CyveviaRowFrameUnit.TCyveviaRowFrame CellsRf;
            MemoTextSplitUnit.TMemoLines tmpMemoArea = null;
            MemoTextSplitUnit.TMemoLines tmpMemoPlanned = null;
            MemoTextSplitUnit.TMemoLines tmpMemoPosts = null;
            GSL = new Borland.Vcl.TStringList();
            try {
                if (AuditPrint.Units.AuditPrint.FillStringListFromFile(GSL, "CompanyDescriptionCommon.txt")) {
                    // Opens a no-page-break region that is closed either after the first data row
                    // or, when there is nothing to print, in the else branch.
                    NoPgBreakBegin();
                    var First = true;
                    Gr = (MvModelUnit.TGridMd)((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).ModelManager.GetModelWithAddress(aGridAddress);
                    CellsRf = new CyveviaRowFrameUnit.TCyveviaRowFrame();
                    // Only the "description-edit" cell of row 1 decides whether the table is
                    // printed at all; grid rows are addressed from 1.
                    var description = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Gr, "description-edit", 1);
                    if (!string.IsNullOrEmpty(description)) {
                        TextPrint(aHeadline, 0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_H2), ReportTypesUnit.TTabAlignment.taLeftJustify);
                        NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        CellsRf = new CyveviaRowFrameUnit.TCyveviaRowFrame();
                        try {
                            Gr = (MvModelUnit.TGridMd)((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).ModelManager.GetModelWithAddress(aGridAddress);
                            AuditPrint.TAuditPrintout.InitRowFrame(AuditPrint.TAuditPrintout.fp.bpd, ref CellsRf, 3);
                            // Column ends split the width into thirds: with a right margin at 180,
                            // the first column ends at 60, the second at 120 and the third at 180.
                            CellsRf.get_Cells(2).EndPosition = this.GlueToRightMargin();
                            CellsRf.get_Cells(0).EndPosition = CellsRf.get_Cells(2).EndPosition / 3;
                            CellsRf.get_Cells(1).EndPosition = CellsRf.get_Cells(0).EndPosition * 2;
                            if (GSL.Count > 16) {
                                TextPrint(GSL.get_Strings(12), 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_H2), ReportTypesUnit.TTabAlignment.taLeftJustify);
                                // Every column's text starts 2 units after the previous column's
                                // end, and split widths below use end minus 2.
                                TextPrint(GSL.get_Strings(14), (double)(CellsRf.get_Cells(0).EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_H2), ReportTypesUnit.TTabAlignment.taLeftJustify);
                                TextPrint(GSL.get_Strings(15), (double)(CellsRf.get_Cells(1).EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_H2), ReportTypesUnit.TTabAlignment.taLeftJustify);
                                NewRow(ReportTypesUnit.TRowSpacing.rsNormal, CellsRf);
                                TextPrint(GSL.get_Strings(13), 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_H2), ReportTypesUnit.TTabAlignment.taLeftJustify);
                                TextPrint(GSL.get_Strings(16), (double)(CellsRf.get_Cells(1).EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_H2), ReportTypesUnit.TTabAlignment.taLeftJustify);
                            }
                            NewRow(ReportTypesUnit.TRowSpacing.rsNormal, CellsRf);
                            var RowTotal = Gr.RowCount();
                            for (RowNo = 1; RowNo <= RowTotal; RowNo++) {
                                description = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Gr, "description-edit", RowNo);
                                // Each cell is wrapped separately into lines that fit its column,
                                // so the three columns of one grid row can have different line
                                // counts.
                                tmpMemoArea = LongTextSplit(description, 2, CellsRf.get_Cells(0).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_Normal), false);
                                description = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Gr, "planned-edit", RowNo);
                                tmpMemoPlanned = LongTextSplit(description, (double)(CellsRf.get_Cells(0).EndPosition + 2), CellsRf.get_Cells(1).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_Normal), false);
                                description = MvUtilsUnit.TMvUtil.GetGridCellStrValue(Gr, "posts-edit", RowNo);
                                tmpMemoPosts = LongTextSplit(description, (double)(CellsRf.get_Cells(1).EndPosition + 2), CellsRf.get_Cells(2).EndPosition - 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_Normal), false);
                                try {
                                    for (I = 0; (I < tmpMemoArea.Count) || ((I < tmpMemoPlanned.Count) || (I < tmpMemoPosts.Count)); I++) {
                                        if (I < tmpMemoArea.Count) TextPrint(tmpMemoArea.get_Items(I).JustGetText(), 2, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_Normal), ReportTypesUnit.TTabAlignment.taLeftJustify);
                                        if (I < tmpMemoPlanned.Count) TextPrint(tmpMemoPlanned.get_Items(I).JustGetText(), (double)(CellsRf.get_Cells(0).EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_Normal), ReportTypesUnit.TTabAlignment.taLeftJustify);
                                        if (I < tmpMemoPosts.Count) TextPrint(tmpMemoPosts.get_Items(I).JustGetText(), (double)(CellsRf.get_Cells(1).EndPosition + 2), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afk_Normal), ReportTypesUnit.TTabAlignment.taLeftJustify);
                                        // From the second line on, the frame is switched to the
                                        // continuation style used for the inner lines of a wrapped
                                        // row.
                                        if (I > 0) AuditPrint.TAuditPrintout.SecondRowOfCellRowFrame(AuditPrint.TAuditPrintout.fp.bpd, ref  CellsRf, 3);
                                        // A new row is started only between lines, not after the
                                        // last one. Example: line counts 3, 1 and 2 give I = 0, 1,
                                        // 2, with a new row after 0 and 1.
                                        if ((I < (tmpMemoArea.Count - 1)) || ((I < (tmpMemoPlanned.Count - 1)) || (I < (tmpMemoPosts.Count - 1)))) NewRow(ReportTypesUnit.TRowSpacing.rsNormal, CellsRf);
                                    }
                                    // The last grid row gets the closing frame, without a top line
                                    // when any of its cells wrapped to more than one line.
                                    if (RowNo == Gr.RowCount()) {
                                        if ((tmpMemoArea.Count > 1) || ((tmpMemoPlanned.Count > 1) || (tmpMemoPosts.Count > 1))) AuditPrint.TAuditPrintout.LastRowNoTopLineRowFrame(AuditPrint.TAuditPrintout.fp.bpd, ref  CellsRf, 3); else AuditPrint.TAuditPrintout.LastRowRowFrame(AuditPrint.TAuditPrintout.fp.bpd, ref  CellsRf, 3);
                                    }
                                    NewRow(ReportTypesUnit.TRowSpacing.rsNormal, 14, CellsRf);
                                    // The frame is reset after each grid row because the
                                    // continuation and last-row styles changed it.
                                    AuditPrint.TAuditPrintout.InitRowFrame(AuditPrint.TAuditPrintout.fp.bpd, ref CellsRf, 3);
                                    // Closes the region opened before the heading once the first
                                    // data row is out, so the heading and that row are placed
                                    // together.
                                    if (First) {
                                        NoPgBreakEnd();
                                        First = false;
                                    }
                                } finally {
                                    // FreeAndNil works on an object reference, so each list goes
                                    // through a temporary and the nil is copied back; the outer
                                    // finally then sees nil and does not free the same list a
                                    // second time.
                                    object AreaObj = tmpMemoArea;
                                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref AreaObj);
                                    tmpMemoArea = ((MemoTextSplitUnit.TMemoLines)(AreaObj));
                                    object PlannedObj = tmpMemoPlanned;
                                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref PlannedObj);
                                    tmpMemoPlanned = ((MemoTextSplitUnit.TMemoLines)(PlannedObj));
                                    object PostsObj = tmpMemoPosts;
                                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref PostsObj);
                                    tmpMemoPosts = ((MemoTextSplitUnit.TMemoLines)(PostsObj));
                                }
                            }
                            // Ends the table with a row that has no frame.
                            NewRow(ReportTypesUnit.TRowSpacing.rsNormal, 15, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                        } finally {
                            CellsRf.Free();
                            object AreaObj = tmpMemoArea;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref AreaObj);
                            tmpMemoArea = ((MemoTextSplitUnit.TMemoLines)(AreaObj));
                            object PlannedObj = tmpMemoPlanned;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref PlannedObj);
                            tmpMemoPlanned = ((MemoTextSplitUnit.TMemoLines)(PlannedObj));
                            object PostsObj = tmpMemoPosts;
                            Borland.Vcl.Units.SysUtils.FreeAndNil(ref PostsObj);
                            tmpMemoPosts = ((MemoTextSplitUnit.TMemoLines)(PostsObj));
                        }
                    } else {
                        NoPgBreakEnd();
                    }
                }
            } finally {
                GSL.Free();
            }
        }
        
        /// <summary>
        /// The storage must be a TAuditStorageUnit, because the cast supplies the data provider to
        /// the base report, which also gets the title "Revisjonsplan".
        /// </summary>
        public TOverallAuditPlanNor(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit) : base(((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit)).GetDataProvider(), @"Revisjonsplan") {
            FAppStorageUnit = AppStorageUnit;
        }
        public override void Destroy() {
            // Disposed_ makes a repeated Destroy call a no-op, so the base teardown runs only
            // once.
            if (!Disposed_) {
                base.Destroy();
                Disposed_ = true;
            }
        }
        public override void Header(int aPage) {
            // Prints the "name" field on the left and the page number pattern "%P (%T)"
            // right-aligned at the right margin on the same row.
            TextFieldPrint((CyveviaAddressInterfaceUnit.ICyveviaAddress)(new NaCyveviaAddressUnit.TNaCyveviaAddress(@"name")), 0, cFontSizeCaption, ReportTypesUnit.TTabAlignment.taLeftJustify, false, -1, (CyveviaFrameUnit.TCyveviaFrame)null);
            PageNumberPrint(@"%P (%T)", GlueToRightMargin(), cFontSizeNormal, ReportTypesUnit.TTabAlignment.taRightJustify, (CyveviaFrameUnit.TCyveviaFrame)null);
            NewRow();
            TextFieldPrint((CyveviaAddressInterfaceUnit.ICyveviaAddress)(new NaCyveviaAddressUnit.TNaCyveviaAddress(@"ssn")), 0, cFontSizeCaption, ReportTypesUnit.TTabAlignment.taLeftJustify, false, -1, (CyveviaFrameUnit.TCyveviaFrame)null);
            NewRow();
            NewRow();
            // Both %s placeholders are filled by Format from Years in order, first the start and
            // then the end of financial year 1.
            string Caption = "Overordnet revisjonsplan for regnskapsåret %s - %s";
            object[] Years = new object[2];
            Years[0] = CompDataUnit.TCompData.GetStartFinancialYear(FAppStorageUnit, 1);
            Years[1] = CompDataUnit.TCompData.GetEndFinancialYear(FAppStorageUnit, 1);
            TextPrint(Borland.Vcl.Units.SysUtils.Format(Caption, Years), 0.0, "H2", ReportTypesUnit.TTabAlignment.taLeftJustify);
            NewRow();
            NewRow();
        }
        public override void Body() {
        }
        public override void Footer(int aPage) {
            base.Footer(aPage);
        }
        static TOverallAuditPlanNor() {
            // Forces the type initializer of the PrintOverallAuditPlanUnit unit class to run
            // before this class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintOverallAuditPlanUnit.Units.PrintOverallAuditPlanUnit).TypeHandle);
        }
    }
}
