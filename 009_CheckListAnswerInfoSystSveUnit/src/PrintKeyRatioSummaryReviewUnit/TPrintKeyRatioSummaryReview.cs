using AuditBasicUnit;
using AuditKeyRatioUnit;
using AuditPrint;
using AuditStorageUnit;
using BaseAppStorageUnit;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using CompDataUnit;
using FormatListUnit;
using GraphDataCarrierBaseUnit;
using GraphDotNetImplementationAssembly;
using GraphModuleBaseUnit;
using GraphUtilityTypesUnit;
using CyveviaFormattingUnit;
using CyveviaFrameUnit;
using CyveviaRowFrameUnit;
using CyveviaSystemUtils;
using MvModelUnit;
using MvNavigationTreeUnit;
using ReportTypesUnit;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Math = System.Math;

namespace PrintKeyRatioSummaryReviewUnit
{
	[TUnitName("PrintKeyRatioSummaryReviewUnit")]
	public partial class TPrintKeyRatioSummaryReview : TAuditMvPrintout
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class tb : TAuditMvPrintout.gm
		{
			/// <summary>
			/// Ties this class object to TPrintKeyRatioSummaryReview's type handle and sets its
			/// parent class object.
			/// </summary>
			public tb()
			{
				base.FInstanceTypeHandle = typeof(TPrintKeyRatioSummaryReview).TypeHandle;
				base.FClassParent = TAuditMvPrintout.gm.biu;
			}
			/// <summary>
			/// Stores a new tb in bvb, then forces TPrintKeyRatioSummaryReview's static
			/// initialisation to run.
			/// </summary>
			static tb()
			{
				TPrintKeyRatioSummaryReview.bvb = new TPrintKeyRatioSummaryReview.tb();
				RuntimeHelpers.RunClassConstructor(typeof(TPrintKeyRatioSummaryReview).TypeHandle);
			}
			public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
			{
				// The report is held in frame because frame is passed by ref to azc while the
				// graphs are sized.
				TPrintKeyRatioSummaryReview.bp frame = default(TPrintKeyRatioSummaryReview.bp);
				frame.Report = Report;
				TAuditKeyRatioManager keyRatioManager = ((TAuditStorageUnit)(object)frame.Report.AppStorageUnit).AuditKeyRatioManager;
				TGridMd grid = keyRatioManager.GetGrid(keyRatioManager.GetKeyRatioParentModel(true));
				TStringList captions = new TStringList();
				string[] xAxisValues = null;
				double[] values = null;
				// Built once for every value cell and freed in the outer finally, together with
				// the caption list.
				TFormatFloat numberFormat = new TFormatFloat(TShowZero.szNo, TShowThousandOptions.SP, "", false, TDecimalSeparator.dsDefault, 0, 0, default(TFormatFloat.__nee0afb030fe0274152779b8c));
				try
				{
					// Caption lines are optional: each use checks Count first, so a short or empty
					// file only drops headings.
					AuditPrint.Units.AuditPrint.FillStringListFromFile(captions, "KeyRatioSummaryReview.txt");
					TCyveviaRowFrame rowFrame = new TCyveviaRowFrame();
					try
					{
						TAuditPrintout.InitRowFrame(this, ref rowFrame, 5);
						// The name column takes 40% of the printable width and the rest is split
						// into four equal year columns. For example, a margin of 1000 gives a name
						// column ending at 400 and a column width of 150, so the columns end at
						// 550, 700, 850 and 1000.
						rowFrame.get_Cells(0).EndPosition = checked((int)Math.Round(frame.Report.GlueToRightMargin() * 0.4));
						rowFrame.get_Cells(4).EndPosition = frame.Report.GlueToRightMargin();
						int columnWidth = (rowFrame.get_Cells(4).EndPosition - rowFrame.get_Cells(0).EndPosition) / 4;
						rowFrame.get_Cells(1).EndPosition = rowFrame.get_Cells(0).EndPosition + columnWidth;
						rowFrame.get_Cells(2).EndPosition = rowFrame.get_Cells(1).EndPosition + columnWidth;
						rowFrame.get_Cells(3).EndPosition = rowFrame.get_Cells(2).EndPosition + columnWidth;
						// Caption 0 is printed twice, once as the section header and once in bold
						// on the next row, where it shares the row with the year headings.
						if (((TStrings)captions).Count > 0)
						{
							frame.Report.TextPrint(((TStrings)captions).get_Strings(0), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft);
							frame.Report.NewRow(TRowSpacing.rsNormal);
							frame.Report.TextPrint(((TStrings)captions).get_Strings(0), 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
						}
						// Each year heading starts one unit past the previous cell's end, which is
						// the left edge of its own column.
						frame.Report.TextPrint(TCompData.GetEndFinancialYear(frame.Report.AppStorageUnit, 1), (double)(rowFrame.get_Cells(0).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
						frame.Report.TextPrint(TCompData.GetEndFinancialYear(frame.Report.AppStorageUnit, 2), (double)(rowFrame.get_Cells(1).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
						frame.Report.TextPrint(TCompData.GetEndFinancialYear(frame.Report.AppStorageUnit, 3), (double)(rowFrame.get_Cells(2).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
						frame.Report.TextPrint(TCompData.GetEndFinancialYear(frame.Report.AppStorageUnit, 4), (double)(rowFrame.get_Cells(3).EndPosition + 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
						frame.Report.NewRow(TRowSpacing.rsNormal, rowFrame);
						for (int i = 0; i <= grid.RowCount() - 1; i++)
						{
							frame.Report.TextPrint(keyRatioManager.GetName(grid, i).Value, 1.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft, (double)(rowFrame.get_Cells(0).EndPosition - 1), (TCyveviaFrame)null);
							for (int column = 0; column <= 3; column++)
							{
								// A zero ratio is not printed, so its cell stays blank.
								if (keyRatioManager.GetValue(grid, i, column).Value != 0.0)
								{
									// The value is right-aligned one unit inside the end of cell
									// column + 1, because cell 0 holds the name.
									frame.Report.NumberPrint(keyRatioManager.GetValue(grid, i, column).Value, (double)(rowFrame.get_Cells(column + 1).EndPosition - 1), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taRight, numberFormat, (TCyveviaFrame)null);
								}
							}
							// The row frame switches to its last-row form only before the final
							// data row is written.
							if (i == grid.RowCount() - 1)
							{
								TAuditPrintout.LastRowRowFrame(this, ref rowFrame, 5);
							}
							frame.Report.NewRow(TRowSpacing.rsNormal, rowFrame);
						}
						frame.Report.NewRow(TRowSpacing.rsCustom, 6, (TCyveviaRowFrame)null);
					}
					finally
					{
						rowFrame?.Free();
					}
					// The annotation is read from the model at BasicAddress + "/annotations" and
					// printed as a memo only if caption 1 exists and the text is non-empty.
					string annotation = ((TStrMd)(object)((TAuditStorageUnit)(object)frame.Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "annotations")).Value;
					if (((TStrings)captions).Count > 1 && !string.IsNullOrEmpty(annotation))
					{
						frame.Report.PrintMemo(((TStrings)captions).get_Strings(1), annotation);
					}
					frame.Report.PrintAttachmentList(MvFormItemMd);
					// A page break between the table and the graphs is optional, and when graphs
					// are off the method ends after the attachments.
					if (RePaths.Units.RePaths.GetIfPageBreaks())
					{
						frame.Report.NewPage();
					}
					if (!RePaths.Units.RePaths.GetIfGraphs())
					{
						return;
					}
					if (((TStrings)captions).Count > 2)
					{
						frame.Report.TextPrint(((TStrings)captions).get_Strings(2), 0.0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afHeader), TTabAlignment.taLeft);
					}
					frame.Report.NewRow(TRowSpacing.rsNormal);
					bool leftSide = true;
					for (int i = 0; i <= grid.RowCount() - 1; i++)
					{
						GraphModule graph = new GraphModule();
						graph.Init();
						try
						{
							((TGraphModuleBase)graph).GraphTitle = keyRatioManager.GetName(grid, i).Value;
							// Both arrays are reallocated to azc's count, floored at zero, for
							// each ratio, and the earlier contents are copied over as far as they
							// fit.
							int yearCount = Math.Max(TPrintKeyRatioSummaryReview.azc(ref frame), 0);
							string[] newXAxisValues = new string[yearCount];
							if (xAxisValues != null)
							{
								Array.Copy(xAxisValues, newXAxisValues, Math.Min(xAxisValues.Length, yearCount));
							}
							xAxisValues = newXAxisValues;
							yearCount = Math.Max(TPrintKeyRatioSummaryReview.azc(ref frame), 0);
							double[] newValues = new double[yearCount];
							if (values != null)
							{
								Array.Copy(values, newValues, Math.Min(values.Length, yearCount));
							}
							values = newValues;
							int valueCount = 0;
							// The chart takes the years in reverse of the table order, column 3
							// first. A year whose short label is empty is skipped without leaving
							// a gap, so the remaining values are packed from index 0.
							for (int column = 3; column >= 0; column--)
							{
								string yearLabel = TCompData.GetEndFinancialYearShortFormat(frame.Report.AppStorageUnit, column + 1);
								if (!string.IsNullOrEmpty(yearLabel))
								{
									double value = keyRatioManager.GetValue(grid, i, column).Value;
									xAxisValues[valueCount] = yearLabel;
									values[valueCount] = value;
									valueCount++;
								}
							}
							graph.AddDataSerie(keyRatioManager.GetName(grid, i).Value, " ", values);
							// With Dpi set to 300, the scaling at DrawPicture works out to a
							// factor of 1. For example, a picture 900 wide is drawn as 900 / 300 *
							// 300 = 900.
							graph.GetDataCarrier().Dpi = 300.0;
							graph.GetDataCarrier().UseGradient = false;
							((TDataCarrierForGraph)graph.GetDataCarrier()).TitleColor = Color.Black;
							((TDataCarrierForGraph)graph.GetDataCarrier()).TitleColorTo = Color.Black;
							((TDataCarrierForGraph)graph.GetDataCarrier()).TitlePosition = TTitlePos.In;
							((TDataCarrierForGraph)graph.GetDataCarrier()).TitleTitleFont = new Font("Times New Roman", 12f);
							((TGraphModuleBase)graph).ShowLegend = false;
							((TDataCarrierForGraph)graph.GetDataCarrier()).ShowLegend = false;
							((TDataCarrierForGraph)graph.GetDataCarrier()).XAxisValues = xAxisValues;
							graph.GetDataCarrier().SetDataSerie(keyRatioManager.GetName(grid, i).Value, " ", values);
							((TGraphModuleBase)graph).GraphWidth = 285;
							((TGraphModuleBase)graph).GraphHeight = 285;
							TImage image = new TImage(null);
							try
							{
								// The chart reaches the TImage only through a temporary PNG with a
								// GUID name. The finally deletes that file even if rendering or
								// loading fails.
								string tempFile = SysUtils.IncludeTrailingBackslash(TFileUtils.GetTempPath()) + TAuditBasic.CreateGUID(true) + ".png";
								try
								{
									graph.GetGraphAsFile(tempFile);
									image.Picture.LoadFromFile(tempFile);
								}
								finally
								{
									SysUtils.DeleteFile(tempFile);
								}
								// Charts alternate between the left margin and half the
								// right-margin position.
								int left = leftSide ? 0 : (frame.Report.GlueToRightMargin() / 2);
								frame.Report.DrawPicture(image.Picture, (double)left, checked((int)Math.Round(image.Picture.Width / graph.GetDataCarrier().Dpi * 300.0)), checked((int)Math.Round(image.Picture.Height / graph.GetDataCarrier().Dpi * 300.0)));
							}
							finally
							{
								((TControl)image).Free();
							}
						}
						finally
						{
							((TGraphModuleBase)graph).Free();
						}
						// A new row is started after each right-hand chart, and also after the
						// last chart so that an odd count still closes its row.
						if (!leftSide || i == grid.RowCount() - 1)
						{
							frame.Report.NewRow(TRowSpacing.rsNormal);
						}
						leftSide = !leftSide;
					}
				}
				finally
				{
					((TStrings)captions)?.Free();
					((TFormatFieldData)numberFormat).Free();
				}
			}
			/// <summary>
			/// Creates a TPrintKeyRatioSummaryReview from the four arguments passed straight
			/// through.
			/// </summary>
			public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintKeyRatioSummaryReview(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
