/*
 * Prints the assignment entry form: sb builds TPrintAssignmentEntry instances and, in
 * PrintBodyContent, writes a fixed series of sections into the given report. Captions come by
 * index from AssignmentEntry.txt, and data comes from the model manager at addresses under
 * BasicAddress. A four-cell row frame sized from the right margin sets the x positions that all
 * the sections share. The sections are checked extent items, a staff table, an optional start
 * date, checked other services, an optional services memo and, when a fixed annex address holds a
 * model, a budget, followed by the attachment list.
 */
namespace PrintAssignmentEntryUnit
{
	[Borland.Delphi.TUnitName("PrintAssignmentEntryUnit")]
	public partial class TPrintAssignmentEntry : AuditPrint.TAuditMvPrintout
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class sb : AuditPrint.TAuditMvPrintout.gm
		{
			/// <summary>
			/// Binds this reference to TPrintAssignmentEntry and sets its parent to the reference
			/// in AuditPrint.TAuditMvPrintout.gm.biu.
			/// </summary>
			public sb()
			{
				this.FInstanceTypeHandle = typeof(PrintAssignmentEntryUnit.TPrintAssignmentEntry).TypeHandle;
				this.FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
			}
			static sb()
			{
				PrintAssignmentEntryUnit.TPrintAssignmentEntry.sb.bub = new TPrintAssignmentEntry.sb();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssignmentEntryUnit.TPrintAssignmentEntry).TypeHandle);
			}
			public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
			{
				// l is reused as the counter of the extent, staff and services loops.
				int l = default(int);
				// aCol is pointed at three grids in turn, and each section reads it only after its
				// own lookup.
				MvModelUnit.TGridMd aCol = default(MvModelUnit.TGridMd);
				Borland.Vcl.TStringList aLines = new Borland.Vcl.TStringList();
				try
				{
					AuditPrint.Units.AuditPrint.FillStringListFromFile(aLines, "AssignmentEntry.txt");
					Report.TextPrint(aLines.get_Strings(0), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afHeadline), ReportTypesUnit.TTabAlignment.taLeft);
					Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
					CyveviaRowFrameUnit.TCyveviaRowFrame mrInformationRow = new CyveviaRowFrameUnit.TCyveviaRowFrame();
					try
					{
						// Sets up four cells. The frame is passed by ref, so InitRowFrame can swap
						// the object, and the finally frees whatever the variable holds at that
						// point.
						AuditPrint.TAuditPrintout.InitRowFrame(this, ref mrInformationRow, 4);
						// Cell ends add up: with GlueToRightMargin of 800, cell 0 ends at 200,
						// cell 1 at 200 + 280 = 480, cell 2 at 500 and cell 3 at 800.
						mrInformationRow.get_Cells(0).EndPosition = (int)System.Math.Round(Report.GlueToRightMargin() * 0.25);
						mrInformationRow.get_Cells(1).EndPosition = mrInformationRow.get_Cells(0).EndPosition + (int)System.Math.Round(Report.GlueToRightMargin() * 0.35);
						mrInformationRow.get_Cells(2).EndPosition = mrInformationRow.get_Cells(1).EndPosition + 20;
						mrInformationRow.get_Cells(3).EndPosition = Report.GlueToRightMargin();
						// In this method each AnythingInFieldsBegin is closed by an
						// AnythingInFieldsEnd before the next Begin, one pair each around the
						// extent, staff and services sections.
						Report.AnythingInFieldsBegin();
						aCol = (MvModelUnit.TGridMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "extent-endless");
						MvModelUnit.TColMd aLabelCol = (MvModelUnit.TColMd)((MvModelUnit.TMd)aCol).GetModelWithAddress("labeltext-edit");
						MvModelUnit.TColMd aCheckCol = (MvModelUnit.TColMd)((MvModelUnit.TMd)aCol).GetModelWithAddress("chkbox");
						Report.TextPrint(aLines.get_Strings(7) + ":", 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
						int lastExtentRow = aCol.RowCount() - 1;
						for (l = 0; l <= lastExtentRow; l++)
						{
							// The extent checkbox is stored as a string, so only the exact value
							// yes counts; Yes or other spellings are skipped.
							if (((MvModelUnit.TStrMd)aCheckCol.get_Value(l)).Value == "yes")
							{
								Report.TextPrint(((MvModelUnit.TStrMd)aLabelCol.get_Value(l)).Value, (double)mrInformationRow.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1.0, (CyveviaFrameUnit.TCyveviaFrame)null, true);
								Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
							}
						}
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
						Report.AnythingInFieldsEnd();
						Report.AnythingInFieldsBegin();
						Report.TextPrint(aLines.get_Strings(1), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
						Report.TextPrint(aLines.get_Strings(2), 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afColumnHeader), ReportTypesUnit.TTabAlignment.taLeft);
						Report.TextPrint(aLines.get_Strings(3), (double)(mrInformationRow.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afColumnHeader), ReportTypesUnit.TTabAlignment.taLeft);
						Report.TextPrint(aLines.get_Strings(4), (double)(mrInformationRow.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afColumnHeader), ReportTypesUnit.TTabAlignment.taLeft);
						Report.TextPrint(aLines.get_Strings(5), (double)(mrInformationRow.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afColumnHeader), ReportTypesUnit.TTabAlignment.taLeft);
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, mrInformationRow);
						aCol = (MvModelUnit.TGridMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "assignmentstaff-model-endless");
						int staffRowCount = aCol.RowCount();
						// Staff rows are passed to GetGridCellStrValue as 1 through RowCount,
						// unlike the 0-based get_Value loops for extent and services. An empty
						// grid prints only the header.
						for (l = 1; l <= staffRowCount; l++)
						{
							Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(aCol, "first-name-edit", l), 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1.0, (CyveviaFrameUnit.TCyveviaFrame)null, true);
							Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(aCol, "surname-edit", l), (double)(mrInformationRow.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1.0, (CyveviaFrameUnit.TCyveviaFrame)null, true);
							Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(aCol, "initials-edit", l), (double)(mrInformationRow.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1.0, (CyveviaFrameUnit.TCyveviaFrame)null, true);
							Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(aCol, "value-position-strcombo", l), (double)(mrInformationRow.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1.0, (CyveviaFrameUnit.TCyveviaFrame)null, true);
							// On the final row the frame is switched to its last-row form before
							// NewRow applies it; with no rows this call never happens.
							if (l == aCol.RowCount())
							{
								AuditPrint.TAuditPrintout.LastRowRowFrame(this, ref mrInformationRow, 4);
							}
							Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal, mrInformationRow);
						}
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
						Report.AnythingInFieldsEnd();
						Borland.Delphi.TDateTime data = ((MvModelUnit.TDateMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "elected-start-date")).Value;
						if (data != (Borland.Delphi.TDateTime)0.0)
						{
							Report.TextPrint(aLines.get_Strings(6), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
							Report.TextPrint(Borland.Vcl.Units.SysUtils.DateToStr(data), (double)mrInformationRow.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1.0, (CyveviaFrameUnit.TCyveviaFrame)null, true);
							Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
						}
						Report.AnythingInFieldsBegin();
						aCol = (MvModelUnit.TGridMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "other-services-endless");
						MvModelUnit.TColMd aLabelCol1 = (MvModelUnit.TColMd)((MvModelUnit.TMd)aCol).GetModelWithAddress("labeltext-edit");
						MvModelUnit.TColMd aCheckCol1 = (MvModelUnit.TColMd)((MvModelUnit.TMd)aCol).GetModelWithAddress("chkbox");
						Report.TextPrint(aLines.get_Strings(8), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afHeadline), ReportTypesUnit.TTabAlignment.taLeft);
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
						Report.TextPrint(aLines.get_Strings(8), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft);
						// If either column is missing from the grid, the checked services are left
						// out, but the captions and the closing spacing still print.
						if (aLabelCol1 != null && aCheckCol1 != null)
						{
							int lastServiceRow = aCol.RowCount() - 1;
							for (l = 0; l <= lastServiceRow; l++)
							{
								// Unlike the extent grid, this checkbox column holds booleans, so
								// the cast is to TBoolMd.
								if (((MvModelUnit.TBoolMd)aCheckCol1.get_Value(l)).Value)
								{
									Report.TextPrint(((MvModelUnit.TStrMd)aLabelCol1.get_Value(l)).Value, (double)mrInformationRow.get_Cells(1).EndPosition, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TTabAlignment.taLeft, -1.0, (CyveviaFrameUnit.TCyveviaFrame)null, true);
									Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
								}
							}
						}
						Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 23, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
						Report.AnythingInFieldsEnd();
						string annotation = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "other-services-annotationstext-memo")).Value;
						if (!string.IsNullOrEmpty(annotation))
						{
							Report.PrintMemo(aLines.get_Strings(9), annotation);
						}
						// This is an absolute address, not built from BasicAddress, so whether the
						// budget prints depends only on a model existing there.
						string annexTextAddress = "/root/years[1]/fundamentaldata/AssignmentEntry";
						MvModelUnit.TMd aModel = ((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(annexTextAddress);
						if (aModel != null)
						{
							Report.PrintHeadline(aLines.get_Strings(10), MvFormItemMd);
							MvNavigationTreeUnit.TMvFormItemMd aFormItemMd = MvFormItemMd;
							// PrintBudget receives this reference, the annex address, the form
							// item and the target report.
							TPrintAssignmentEntry.PrintBudget(this, annexTextAddress, aFormItemMd, Report);
						}
					}
					finally
					{
						// The frame is freed before the line list, in the reverse order of
						// creation.
						mrInformationRow.Free();
					}
				}
				finally
				{
					aLines.Free();
				}
				// Runs after both finally blocks have freed their objects, and only when no
				// exception escaped the body.
				Report.PrintAttachmentList(MvFormItemMd);
			}
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAssignmentEntry(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
