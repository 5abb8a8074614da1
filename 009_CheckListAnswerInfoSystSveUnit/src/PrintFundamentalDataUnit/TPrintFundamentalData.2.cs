/*
 * Prints the company's fundamental-data section of an audit report by reading labels from
 * FundamentalData.txt and pairing them with values from the company data store, the
 * fundamental-data model and the form's own edit fields. A nested metaclass under
 * TPrintFundamentalData creates the printout, registers its type with the parent metaclass and
 * renders the body. PrintBodyContent walks fixed groups in order: company details, then
 * registration and share data with a stockholders table and an owners table, then business data,
 * bookkeeping details, file-import details and finally the attachment list. The number of lines in
 * the label file decides which of the first three groups are printed. A group is skipped when that
 * file is too short.
 */
namespace PrintFundamentalDataUnit
{
	[Borland.Delphi.TUnitNameAttribute("PrintFundamentalDataUnit")]
	public partial class TPrintFundamentalData : AuditPrint.TAuditMvPrintout
	{
		/// <summary>
		/// Metaclass for TPrintFundamentalData. Its constructor links it to the runtime type and to
		/// the parent metaclass, PrintBodyContent renders the report body, and the factory method
		/// at the end builds report instances.
		/// </summary>
		[global::System.CLSCompliant(false)]
		[global::System.Runtime.InteropServices.ComVisible(false)]
		public class TPrintFundamentalDataMeta : AuditPrint.TAuditMvPrintout.gm
		{
			/// <summary>
			/// Points FInstanceTypeHandle at the TPrintFundamentalData type and chains FClassParent
			/// to the parent metaclass's biu instance, so the parent metaclass sits above this one
			/// in the class chain.
			/// </summary>
			public TPrintFundamentalDataMeta()
				: base()
			{
				FInstanceTypeHandle = typeof(PrintFundamentalDataUnit.TPrintFundamentalData).TypeHandle;
				FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
			}
			
			/// <summary>
			/// Stores a single metaclass instance in bql, then forces TPrintFundamentalData's own
			/// class constructor to run, so the report class is initialized whenever its metaclass
			/// is.
			/// </summary>
			static TPrintFundamentalDataMeta()
			{
				bql = new TPrintFundamentalData.TPrintFundamentalDataMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintFundamentalDataUnit.TPrintFundamentalData).TypeHandle);
			}
			
			
			/// <summary>
			/// Renders the whole fundamental-data body onto Report. Labels are looked up by
			/// position in the loaded text file. Each value row prints its label at x 0 and its
			/// value at x 85, then calls NewRow. Rows whose value fails the
			/// __n5c13c701d68c16d38d30a747 test against the literal (or, for numbers, equals zero)
			/// are left out. The temporary objects created here are freed in the finally blocks.
			/// The attachment list is printed only after the body finishes without an exception.
			/// </summary>
			public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
			{
				CyveviaRowFrameUnit.TCyveviaRowFrame headerFrame = default(CyveviaRowFrameUnit.TCyveviaRowFrame);
				
				int lineIndex = 0;
				int rowIndex = 0;
				MvModelUnit.TGridMd grid = default(MvModelUnit.TGridMd);
				double value = (double)(0);
				double previousValue = (double)(0);
				// Holds the report's label texts, one per line of FundamentalData.txt, indexed
				// from 0. Every caption below refers to an entry by its position, so reordering
				// lines in the file changes which caption goes next to which value.
				Borland.Vcl.TStringList labels = new Borland.Vcl.TStringList();
				int yearIndex = 0;
				CyveviaRowFrameUnit.TCyveviaRowFrame continuationFrame = default(CyveviaRowFrameUnit.TCyveviaRowFrame);
				MemoTextSplitUnit.TMemoLines firstNameLines = default(MemoTextSplitUnit.TMemoLines);
				MemoTextSplitUnit.TMemoLines lastNameLines = default(MemoTextSplitUnit.TMemoLines);
				MemoTextSplitUnit.TMemoLines ssnLines = default(MemoTextSplitUnit.TMemoLines);
				MemoTextSplitUnit.TMemoLines aSharesLines = default(MemoTextSplitUnit.TMemoLines);
				MemoTextSplitUnit.TMemoLines aVotesLines = default(MemoTextSplitUnit.TMemoLines);
				MemoTextSplitUnit.TMemoLines bSharesLines = default(MemoTextSplitUnit.TMemoLines);
				MemoTextSplitUnit.TMemoLines bVotesLines = default(MemoTextSplitUnit.TMemoLines);
				MvModelUnit.TColMd labelColumn = default(MvModelUnit.TColMd);
				MvModelUnit.TColMd checkColumn = default(MvModelUnit.TColMd);
				string text;
				string bookkeepingAgency;
				string consultant;
				string telephone;
				// Number format used for share and vote counts. It differs from decimalFormat
				// below only in its two numeric arguments, which are 0 and 0 here and 2 and 2
				// there.
				FormatListUnit.TFormatFloat integerFormat = new FormatListUnit.TFormatFloat(((CyveviaFormattingUnit.TShowZero)0), ((CyveviaFormattingUnit.TShowThousandOptions)2), @"", false, ((CyveviaFormattingUnit.TDecimalSeparator)0), 0, 0, ((FormatListUnit.TFormatFloat.__nee0afb030fe0274152779b8c)0));
				// Number format used for the share participation value and the nominal value.
				FormatListUnit.TFormatFloat decimalFormat = new FormatListUnit.TFormatFloat(((CyveviaFormattingUnit.TShowZero)0), ((CyveviaFormattingUnit.TShowThousandOptions)2), @"", false, ((CyveviaFormattingUnit.TDecimalSeparator)0), 2, 2, ((FormatListUnit.TFormatFloat.__nee0afb030fe0274152779b8c)0));
				// Start and stop pairs for the count-based loops below. Each stop is incremented
				// once before its do-while so that the exit test "index != stop" still includes
				// the last index.
				int yearStart = 0;
				int yearStop = 0;
				int shareRowStart = 0;
				int shareRowStop = 0;
				int ownerRowStart = 0;
				int ownerRowStop = 0;
				int checkRowStart = 0;
				int checkRowStop = 0;
				// The outer try guarantees that the label list and both formats are freed even if
				// printing throws. In that case PrintAttachmentList after the finally is skipped.
				try
				{
					// Loads the captions. The Count checks that follow gate whole sections, so a
					// shorter file silently drops the later sections.
					AuditPrint.Units.AuditPrint.FillStringListFromFile(labels, @"FundamentalData.txt");
					// Company details need label entries 0 to 15, which means at least 16 lines,
					// hence the test "Count > 15".
					if (labels.Count > 15)
					{
						// Section heading, printed with font alias 3. The value rows below use
						// alias 0.
						Report.TextPrint(labels.get_Strings(0), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(3))), ((ReportTypesUnit.TTabAlignment)(0)));
						Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						// Each company field is read once into text, tested, and printed only when
						// the test passes, so empty fields produce no row and no caption.
						text = CompDataUnit.TCompData.GetFirmName(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(1), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							// Unlike the other values, the firm name goes through LongTextPrint
							// between x 85 and the right margin, so a long name can wrap instead
							// of running past the page edge.
							Report.LongTextPrint(text, 85, (double)(Report.GlueToRightMargin()), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TRowSpacing)(0)), (int)(0));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						// From here on each field follows the same label-at-0, value-at-85, NewRow
						// pattern with the next label index.
						text = CompDataUnit.TCompData.GetCompanyIdNo(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(2), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetClientNo(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(3), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetCompanyType(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(4), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							// Prints GetCompanyType a second time instead of reusing text. Both
							// calls read the same store, so the output is the same as printing
							// text.
							Report.TextPrint(CompDataUnit.TCompData.GetCompanyType(Report.AppStorageUnit), (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						// Only the first financial year is tested. If it passes, every year from 1
						// up to GetFinancialYearCount is listed under the single caption 5.
						text = CompDataUnit.TCompData.GetWholeFinancialYear(Report.AppStorageUnit, (int)(1));
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(5), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							
							// Loops years 1 through GetFinancialYearCount inclusive. For example,
							// a count of 3 prints years 1, 2 and 3 on three rows at x 85. A count
							// of 0 fails the "yearStop >= yearIndex" test and prints no year rows,
							// but the caption has already been printed.
							yearStart = (int)(1);
							yearStop = CompDataUnit.TCompData.GetFinancialYearCount(Report.AppStorageUnit);
							yearIndex = yearStart;
							if (yearStop >= yearIndex)
							{
								// Raising the stop by one makes the "!=" exit test fire right
								// after the last year has been printed, not before it.
								yearStop++;
								do
								{
									Report.TextPrint(CompDataUnit.TCompData.GetWholeFinancialYear(Report.AppStorageUnit, yearIndex), (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
									Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
									yearIndex++;
								}
								while (yearIndex != yearStop);
							}
							// A NewRow with spacing kind 3 and amount 6 follows the year block.
							// The same call appears after the country, web address, parent ID and
							// B-votes rows, and it separates groups of rows.
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(6));
						}
						text = CompDataUnit.TCompData.GetContactPerson(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(6), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetFirmAddress_Street(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(7), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetFirmAddress_ZipCode(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(8), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetFirmAddress_Town(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(9), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetFirmAddress_Country(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(10), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							// Only the country row adds the extra spacing row, so the address
							// block is separated from the e-mail and web rows that follow.
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(6));
						}
						text = CompDataUnit.TCompData.GetEmailAddr(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(11), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetWebAddr(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(12), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(6));
						}
						text = CompDataUnit.TCompData.GetWholeFirmTelephone(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(13), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetWholeFirmCellphone(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(14), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetWholeFirmFax(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(15), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						// Closes the company-details section with spacing kind 3 and amount 23.
						// The same call ends each later section.
						Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(23));
					}
					// Registration, shares and business data use label entries 16 to 32, so at
					// least 33 lines are needed. Entries 37 and 38 are checked separately where
					// they are used.
					if (labels.Count > 32)
					{
						Report.TextPrint(labels.get_Strings(16), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(3))), ((ReportTypesUnit.TTabAlignment)(0)));
						Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						text = CompDataUnit.TCompData.GetAuthorizedSignatory1(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(17), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetAuthorizedSignatory2(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							// The second signatory is printed without its own caption, so it
							// appears in the value column directly below the first signatory's
							// row.
							Report.TextPrint(CompDataUnit.TCompData.GetAuthorizedSignatory2(Report.AppStorageUnit), (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						// The registration date is turned into text with DateToStr. It is printed
						// only when that text passes the test and the raw date is not 0. This
						// keeps a zero date from showing as a formatted date.
						text = Borland.Vcl.Units.SysUtils.DateToStr(CompDataUnit.TCompData.GetParentRegDate(Report.AppStorageUnit));
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0 && CompDataUnit.TCompData.GetParentRegDate(Report.AppStorageUnit) != (Borland.Delphi.TDateTime)(0))
						{
							Report.TextPrint(labels.get_Strings(18), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetParentDomicile(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(19), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetParentIdNo(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(20), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(6));
						}
						// Share figures are printed in a fixed order. value is reused for each
						// figure, and previousValue holds the last figure that was actually
						// printed.
						value = CompDataUnit.TCompData.GetShares_SharesParticipationValue(Report.AppStorageUnit);
						if (value != 0)
						{
							Report.TextPrint(labels.get_Strings(21), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NumberPrint(value, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)), decimalFormat);
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							previousValue = value;
						}
						value = CompDataUnit.TCompData.GetShares_NominalValue(Report.AppStorageUnit);
						// A figure is skipped when it is zero or equal to the last printed figure.
						// For example, with participation 100, nominal 100 and A shares 500, the
						// nominal row is dropped and A shares still prints. previousValue stays
						// 100 until A shares updates it to 500.
						if (value != 0 && value != previousValue)
						{
							Report.TextPrint(labels.get_Strings(22), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NumberPrint(value, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)), decimalFormat);
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							previousValue = value;
						}
						value = CompDataUnit.TCompData.GetShares_NoOfAShares(Report.AppStorageUnit);
						if (value != 0 && value != previousValue)
						{
							Report.TextPrint(labels.get_Strings(23), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							// Share and vote counts use integerFormat. The two monetary-looking
							// figures above use decimalFormat.
							Report.NumberPrint(value, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)), integerFormat);
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							previousValue = value;
						}
						value = CompDataUnit.TCompData.GetShares_NoOfAVotes(Report.AppStorageUnit);
						if (value != 0 && value != previousValue)
						{
							Report.TextPrint(labels.get_Strings(24), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NumberPrint(value, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)), integerFormat);
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							previousValue = value;
						}
						value = CompDataUnit.TCompData.GetShares_NoOfBShares(Report.AppStorageUnit);
						if (value != 0 && value != previousValue)
						{
							Report.TextPrint(labels.get_Strings(25), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NumberPrint(value, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)), integerFormat);
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							previousValue = value;
						}
						value = CompDataUnit.TCompData.GetShares_NoOfBVotes(Report.AppStorageUnit);
						if (value != 0 && value != previousValue)
						{
							Report.TextPrint(labels.get_Strings(26), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NumberPrint(value, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)), integerFormat);
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							// The extra spacing row belongs to the B-votes branch, so it appears
							// only when the B votes were actually printed.
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(6));
							previousValue = value;
						}
						// Starts a no-page-break region around the stockholders caption and table.
						// It ends after the table, and a second region is opened for the owners
						// table.
						Report.NoPgBreakBegin();
						// Two frames are created: headerFrame for the first header row and all
						// data rows, and continuationFrame for any extra header rows when a
						// caption wraps. Both are freed in the inner finally.
						headerFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
						continuationFrame = new CyveviaRowFrameUnit.TCyveviaRowFrame();
						// Gets the stock-and-shareholders grid from the model for the first year,
						// addressed as "/root/years[1]/". The "as" cast yields null if the model
						// is not a TGridMd.
						grid = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.oh.bqk, Report.AppStorageUnit, @"/root/years[1]/").GetModelWithAddress(@"stock-and-shareholders") as MvModelUnit.TGridMd;
						try
						{
							
							// The table caption uses label 37 only when the file has at least 38
							// lines. Without it, only an empty row is printed before the table.
							if (labels.Count > 37) Report.TextPrint(labels.get_Strings(37), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
							
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							
							// Seven columns are laid out from right to left, starting from the
							// right margin. The B-votes, B-shares, A-votes and A-shares columns
							// are 20 units wide, the SSN column is 25, and the remaining space is
							// split evenly between first name and last name.
							headerFrame.Columns = (int)(7);
							headerFrame.get_Cells((int)(6)).EndPosition = (int)(Report.GlueToRightMargin());
							headerFrame.get_Cells((int)(5)).EndPosition = (int)((headerFrame.get_Cells((int)(6)).EndPosition - 20));
							headerFrame.get_Cells((int)(4)).EndPosition = (int)((headerFrame.get_Cells((int)(5)).EndPosition - 20));
							headerFrame.get_Cells((int)(3)).EndPosition = (int)((headerFrame.get_Cells((int)(4)).EndPosition - 20));
							headerFrame.get_Cells((int)(2)).EndPosition = (int)((headerFrame.get_Cells((int)(3)).EndPosition - 20));
							headerFrame.get_Cells((int)(1)).EndPosition = (int)((headerFrame.get_Cells((int)(2)).EndPosition - 25));
							// Worked example: with a right margin of 180, the cell ends are 180,
							// 160, 140, 120, 100 and 75, and cell 0 ends at 75/2 = 37 with integer
							// division. First names then get x 0 to 37 and last names get 37 to
							// 75.
							headerFrame.get_Cells((int)(0)).EndPosition = (int)((headerFrame.get_Cells((int)(1)).EndPosition / 2));
							// All inner cells share border set 3 and the last cell uses 7. The
							// data loop changes these for the final row, and the owners table
							// resets them.
							headerFrame.get_Cells((int)(0)).Borders = ((FrameTypesUnit.TBorderSet)(3));
							headerFrame.get_Cells((int)(1)).Borders = ((FrameTypesUnit.TBorderSet)(3));
							headerFrame.get_Cells((int)(2)).Borders = ((FrameTypesUnit.TBorderSet)(3));
							headerFrame.get_Cells((int)(3)).Borders = ((FrameTypesUnit.TBorderSet)(3));
							headerFrame.get_Cells((int)(4)).Borders = ((FrameTypesUnit.TBorderSet)(3));
							headerFrame.get_Cells((int)(5)).Borders = ((FrameTypesUnit.TBorderSet)(3));
							headerFrame.get_Cells((int)(6)).Borders = ((FrameTypesUnit.TBorderSet)(7));
							
							// The continuation frame copies the header's column count and cell
							// ends, so wrapped caption lines line up exactly with the first header
							// row. It uses its own border sets, 1 for inner cells and 5 for the
							// last.
							continuationFrame.Columns = (int)(headerFrame.Columns);
							continuationFrame.get_Cells((int)(0)).EndPosition = (int)(headerFrame.get_Cells((int)(0)).EndPosition);
							continuationFrame.get_Cells((int)(1)).EndPosition = (int)(headerFrame.get_Cells((int)(1)).EndPosition);
							continuationFrame.get_Cells((int)(2)).EndPosition = (int)(headerFrame.get_Cells((int)(2)).EndPosition);
							continuationFrame.get_Cells((int)(3)).EndPosition = (int)(headerFrame.get_Cells((int)(3)).EndPosition);
							continuationFrame.get_Cells((int)(4)).EndPosition = (int)(headerFrame.get_Cells((int)(4)).EndPosition);
							continuationFrame.get_Cells((int)(5)).EndPosition = (int)(headerFrame.get_Cells((int)(5)).EndPosition);
							continuationFrame.get_Cells((int)(6)).EndPosition = (int)(headerFrame.get_Cells((int)(6)).EndPosition);
							continuationFrame.get_Cells((int)(0)).Borders = ((FrameTypesUnit.TBorderSet)(1));
							continuationFrame.get_Cells((int)(1)).Borders = ((FrameTypesUnit.TBorderSet)(1));
							continuationFrame.get_Cells((int)(2)).Borders = ((FrameTypesUnit.TBorderSet)(1));
							continuationFrame.get_Cells((int)(3)).Borders = ((FrameTypesUnit.TBorderSet)(1));
							continuationFrame.get_Cells((int)(4)).Borders = ((FrameTypesUnit.TBorderSet)(1));
							continuationFrame.get_Cells((int)(5)).Borders = ((FrameTypesUnit.TBorderSet)(1));
							continuationFrame.get_Cells((int)(6)).Borders = ((FrameTypesUnit.TBorderSet)(5));
							
							// ----------- Stockholders table -----------
							
							firstNameLines = Report.LongTextSplit(labels.get_Strings(27), (double)(1), (double)((headerFrame.get_Cells((int)(0)).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))));
							// Each column caption is split to fit inside its cell, with a margin
							// of 1 on each side of the cell's end positions. The share and vote
							// captions reuse labels 23 to 26 from the shares block above.
							lastNameLines = Report.LongTextSplit(labels.get_Strings(28), (double)((headerFrame.get_Cells((int)(0)).EndPosition + 1)), (double)((headerFrame.get_Cells((int)(1)).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))));
							ssnLines = Report.LongTextSplit(labels.get_Strings(29), (double)((headerFrame.get_Cells((int)(1)).EndPosition + 1)), (double)((headerFrame.get_Cells((int)(2)).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))));
							aSharesLines = Report.LongTextSplit(labels.get_Strings(23), (double)((headerFrame.get_Cells((int)(2)).EndPosition + 1)), (double)((headerFrame.get_Cells((int)(3)).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))));
							aVotesLines = Report.LongTextSplit(labels.get_Strings(24), (double)((headerFrame.get_Cells((int)(3)).EndPosition + 1)), (double)((headerFrame.get_Cells((int)(4)).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))));
							bSharesLines = Report.LongTextSplit(labels.get_Strings(25), (double)((headerFrame.get_Cells((int)(4)).EndPosition + 1)), (double)((headerFrame.get_Cells((int)(5)).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))));
							bVotesLines = Report.LongTextSplit(labels.get_Strings(26), (double)((headerFrame.get_Cells((int)(5)).EndPosition + 1)), (double)((headerFrame.get_Cells((int)(6)).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))));
							
							// Prints the header one line at a time until every caption has run out
							// of lines. For example, if the first-name caption splits into 2 lines
							// and all others into 1, this makes two rows, with only the first-name
							// column filled on the second row.
							for (
							lineIndex = (int)(0); ((firstNameLines.Count > lineIndex) || (lastNameLines.Count > lineIndex) || (ssnLines.Count > lineIndex) || (aSharesLines.Count > lineIndex) || (aVotesLines.Count > lineIndex) || (bSharesLines.Count > lineIndex) || (bVotesLines.Count > lineIndex)); 
							lineIndex++)
							{
								if (firstNameLines.Count > lineIndex) Report.TextPrint(firstNameLines.get_Items((int)(lineIndex)).JustGetText(), (double)(1), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
								if (lastNameLines.Count > lineIndex) Report.TextPrint(lastNameLines.get_Items((int)(lineIndex)).JustGetText(), (double)((headerFrame.get_Cells((int)(0)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
								if (ssnLines.Count > lineIndex) Report.TextPrint(ssnLines.get_Items((int)(lineIndex)).JustGetText(), (double)((headerFrame.get_Cells((int)(1)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
								if (aSharesLines.Count > lineIndex) Report.TextPrint(aSharesLines.get_Items((int)(lineIndex)).JustGetText(), (double)((headerFrame.get_Cells((int)(2)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
								if (aVotesLines.Count > lineIndex) Report.TextPrint(aVotesLines.get_Items((int)(lineIndex)).JustGetText(), (double)((headerFrame.get_Cells((int)(3)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
								if (bSharesLines.Count > lineIndex) Report.TextPrint(bSharesLines.get_Items((int)(lineIndex)).JustGetText(), (double)((headerFrame.get_Cells((int)(4)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
								if (bVotesLines.Count > lineIndex) Report.TextPrint(bVotesLines.get_Items((int)(lineIndex)).JustGetText(), (double)((headerFrame.get_Cells((int)(5)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
								
								// Only the first header row uses headerFrame. Later wrapped lines
								// use continuationFrame, so the header is drawn as a single block
								// with its own borders.
								if (lineIndex == 0) Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)), headerFrame);
								else Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)), continuationFrame);
							}
							
							// Grid rows are read from 1 to RowCount inclusive, so this lookup is
							// 1-based. The checkbox list further down reads its grid from 0.
							shareRowStart = (int)(1);
							shareRowStop = grid.RowCount();
							rowIndex = shareRowStart;
							if (shareRowStop >= rowIndex)
							{
								shareRowStop++;
								do
								{
									// The three text columns start 1 unit past the previous cell's
									// end, which is the same x used for their header captions.
									Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, @"firstname", rowIndex), (double)(1), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
									Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, @"last_companyname", rowIndex), (double)((headerFrame.get_Cells((int)(0)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
									Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, @"ssn", rowIndex), (double)((headerFrame.get_Cells((int)(1)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
									// Counts are anchored at their cell's end minus 1 with tab
									// alignment 2, unlike the text columns, which are anchored at
									// the cell's start.
									Report.NumberPrint((double)(MvUtilsUnit.TMvUtil.GetGridCellIntValue(grid, @"a-share-amount", rowIndex)), (double)((headerFrame.get_Cells((int)(3)).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(2)), integerFormat);
									Report.NumberPrint((double)(MvUtilsUnit.TMvUtil.GetGridCellIntValue(grid, @"a-share-votes", rowIndex)), (double)((headerFrame.get_Cells((int)(4)).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(2)), integerFormat);
									Report.NumberPrint((double)(MvUtilsUnit.TMvUtil.GetGridCellIntValue(grid, @"b-share-amount", rowIndex)), (double)((headerFrame.get_Cells((int)(5)).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(2)), integerFormat);
									Report.NumberPrint((double)(MvUtilsUnit.TMvUtil.GetGridCellIntValue(grid, @"b-share-votes", rowIndex)), (double)((headerFrame.get_Cells((int)(6)).EndPosition - 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(2)), integerFormat);
									// On the last row the header frame's border sets change to 11
									// for inner cells and 15 for the last cell, so only the final
									// data row is drawn with these borders. This changes
									// headerFrame itself, which is why the owners section sets its
									// borders again.
									if (rowIndex == grid.RowCount())
									{
										headerFrame.get_Cells((int)(0)).Borders = ((FrameTypesUnit.TBorderSet)(11));
										headerFrame.get_Cells((int)(1)).Borders = ((FrameTypesUnit.TBorderSet)(11));
										headerFrame.get_Cells((int)(2)).Borders = ((FrameTypesUnit.TBorderSet)(11));
										headerFrame.get_Cells((int)(3)).Borders = ((FrameTypesUnit.TBorderSet)(11));
										headerFrame.get_Cells((int)(4)).Borders = ((FrameTypesUnit.TBorderSet)(11));
										headerFrame.get_Cells((int)(5)).Borders = ((FrameTypesUnit.TBorderSet)(11));
										headerFrame.get_Cells((int)(6)).Borders = ((FrameTypesUnit.TBorderSet)(15));
									}
									// Every data row, including the last, is closed with
									// headerFrame, using whatever border sets it holds at that
									// moment.
									Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)), headerFrame);
									rowIndex++;
								}
								while (rowIndex != shareRowStop);
							}
							
							// The spacing row stays inside the first no-page-break region. The
							// region then ends and a new one opens at once for the owners table,
							// so the two tables can be split across pages but neither table can.
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(6));
							Report.NoPgBreakEnd();
							Report.NoPgBreakBegin();
							
							// ----------- Owners table -----------
							
							if (labels.Count > 38) Report.TextPrint(labels.get_Strings(38), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
							
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							
							// Reuses headerFrame with three columns: function gets 55 units at the
							// right, SSN gets 30 units, and name takes the rest. With a right
							// margin of 180 the ends are 95, 125 and 180.
							headerFrame.Columns = (int)(3);
							headerFrame.get_Cells((int)(2)).EndPosition = (int)(Report.GlueToRightMargin());
							headerFrame.get_Cells((int)(1)).EndPosition = (int)((headerFrame.get_Cells((int)(2)).EndPosition - 55));
							headerFrame.get_Cells((int)(0)).EndPosition = (int)((headerFrame.get_Cells((int)(1)).EndPosition - 30));
							// Resets the border sets that the last stockholder row changed, so the
							// owners header is not drawn with the closing-row borders.
							headerFrame.get_Cells((int)(0)).Borders = ((FrameTypesUnit.TBorderSet)(3));
							headerFrame.get_Cells((int)(1)).Borders = ((FrameTypesUnit.TBorderSet)(3));
							headerFrame.get_Cells((int)(2)).Borders = ((FrameTypesUnit.TBorderSet)(7));
							
							// The continuation frame is reshaped to match, although this table's
							// header is printed as a single line with headerFrame.
							continuationFrame.Columns = (int)(headerFrame.Columns);
							continuationFrame.get_Cells((int)(0)).EndPosition = (int)(headerFrame.get_Cells((int)(0)).EndPosition);
							continuationFrame.get_Cells((int)(1)).EndPosition = (int)(headerFrame.get_Cells((int)(1)).EndPosition);
							continuationFrame.get_Cells((int)(2)).EndPosition = (int)(headerFrame.get_Cells((int)(2)).EndPosition);
							continuationFrame.get_Cells((int)(0)).Borders = ((FrameTypesUnit.TBorderSet)(1));
							continuationFrame.get_Cells((int)(1)).Borders = ((FrameTypesUnit.TBorderSet)(1));
							continuationFrame.get_Cells((int)(2)).Borders = ((FrameTypesUnit.TBorderSet)(5));
							
							// The owners header uses labels 39, 40 and 41 directly, one line each,
							// with no splitting.
							Report.TextPrint(labels.get_Strings(39), (double)(1), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(labels.get_Strings(40), (double)((headerFrame.get_Cells((int)(0)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(labels.get_Strings(41), (double)((headerFrame.get_Cells((int)(1)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(8))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)), headerFrame);
							
							// Replaces grid with the owners grid from the same first-year model.
							grid = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.oh.bqk, Report.AppStorageUnit, @"/root/years[1]/").GetModelWithAddress(@"owners") as MvModelUnit.TGridMd;
							
							// Owner rows are 1-based from 1 to RowCount, just like the
							// stockholders loop, and the last row again switches headerFrame to
							// the closing border sets.
							ownerRowStart = (int)(1);
							ownerRowStop = grid.RowCount();
							rowIndex = ownerRowStart;
							if (ownerRowStop >= rowIndex)
							{
								ownerRowStop++;
								do
								{
									Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, @"name", rowIndex), (double)(1), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
									Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, @"ssn", rowIndex), (double)((headerFrame.get_Cells((int)(0)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
									Report.TextPrint(MvUtilsUnit.TMvUtil.GetGridCellStrValue(grid, @"function", rowIndex), (double)((headerFrame.get_Cells((int)(1)).EndPosition + 1)), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
									if (rowIndex == grid.RowCount())
									{
										headerFrame.get_Cells((int)(0)).Borders = ((FrameTypesUnit.TBorderSet)(11));
										headerFrame.get_Cells((int)(1)).Borders = ((FrameTypesUnit.TBorderSet)(11));
										headerFrame.get_Cells((int)(2)).Borders = ((FrameTypesUnit.TBorderSet)(15));
									}
									Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)), headerFrame);
									rowIndex++;
								}
								while (rowIndex != ownerRowStop);
							}
							
							// Ends the ownership part with spacing amount 23. This still lies
							// inside the second no-page-break region.
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(23));
						} finally
						{
							// Frees the split caption lines and both frames, and ends the open
							// no-page-break region, even if printing fails partway.
							firstNameLines.Free();
							lastNameLines.Free();
							ssnLines.Free();
							aSharesLines.Free();
							aVotesLines.Free();
							bSharesLines.Free();
							bVotesLines.Free();
							headerFrame.Free();
							continuationFrame.Free();
							Report.NoPgBreakEnd();
						}
						// Business data rows use labels 30 to 32 and are printed after both
						// tables.
						text = CompDataUnit.TCompData.GetBusinessData_SalesInterval(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(30), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetBusinessData_EmployeeInterval(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(31), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetBusinessCode(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(32), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							// The business code is printed with LongTextPrint from x 85 to the
							// right margin, so it can wrap. Unlike the other rows, no NewRow
							// follows it before the section's closing spacing.
							Report.LongTextPrint(CompDataUnit.TCompData.GetBusinessCode(Report.AppStorageUnit), (double)(85), (double)(Report.GlueToRightMargin()), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TRowSpacing)(0)), (int)(0));
						}
						Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(23));
					}
					// Bookkeeping details use labels 33 to 36, so at least 37 lines are needed.
					if (labels.Count > 36)
					{
						// These three values come from the form's own model, not the company
						// store. Each address is BasicAddress followed by "/" and the field key,
						// and the result is cast to TStrMd.
						bookkeepingAgency = ((MvModelUnit.TStrMd)(object)Report.MM.GetModelWithAddress(BasicAddress + @"/" + @"bookkeeping-agency-edit")).Value;
						consultant = ((MvModelUnit.TStrMd)(object)Report.MM.GetModelWithAddress(BasicAddress + @"/" + @"consult-edit")).Value;
						telephone = ((MvModelUnit.TStrMd)(object)Report.MM.GetModelWithAddress(BasicAddress + @"/" + @"Telephone-edit")).Value;
						// The checkbox list is the establishlist-endless grid from the first-year
						// fundamental model. It may be null if that model is not a grid.
						grid = MvFundamentalDataUnit.TMvFundamentalDataModel.GetFundamentalModel(MvFundamentalDataUnit.TMvFundamentalDataModel.oh.bqk, Report.AppStorageUnit, @"/root/years[1]/").GetModelWithAddress(@"establishlist-endless") as MvModelUnit.TGridMd;
						// The section is printed if any of the three text fields passes the test,
						// or if the grid exists and axe(grid) returns true. Otherwise the whole
						// section, including its heading, is left out.
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(bookkeepingAgency, ("")) != 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(consultant, ("")) != 0 || Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(telephone, ("")) != 0 || 
							(grid != null) && TPrintFundamentalData.axe(grid))
						{
							// Label 33 is used twice: once as the section heading with font alias
							// 3, and below as the caption of the bookkeeping-agency row.
							Report.TextPrint(labels.get_Strings(33), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(3))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(bookkeepingAgency, ("")) != 0)
							{
								// Each text field gets its own row only when it passes the test. A
								// missing field leaves no blank row.
								Report.TextPrint(labels.get_Strings(33), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
								Report.TextPrint(bookkeepingAgency, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
								Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							}
							if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(consultant, ("")) != 0)
							{
								Report.TextPrint(labels.get_Strings(34), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
								Report.TextPrint(consultant, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
								Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
							}
							if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(telephone, ("")) != 0)
							{
								Report.TextPrint(labels.get_Strings(35), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
								Report.TextPrint(telephone, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
								Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
								Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(6));
							}
							// The checkbox list is printed under caption 36 only when the grid
							// exists and passes the same axe check as in the section condition.
							if ((grid != null) && TPrintFundamentalData.axe(grid))
							{
								Report.TextPrint(labels.get_Strings(36), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
								// Gets the label-text and check-box columns from the grid by
								// address, so each row's caption and its flag are read from
								// parallel columns.
								labelColumn = (MvModelUnit.TColMd)((MvModelUnit.TMd)grid).GetModelWithAddress(@"labeltext");
								checkColumn = (MvModelUnit.TColMd)((MvModelUnit.TMd)grid).GetModelWithAddress(@"chkbox");
								
								// This loop is 0-based, running from row 0 to RowCount-1, unlike
								// the 1-based stockholder and owner loops. For example, with 3
								// rows it checks rows 0, 1 and 2, and an empty grid prints nothing
								// after the caption.
								checkRowStart = (int)(0);
								checkRowStop = grid.RowCount() - 1;
								rowIndex = checkRowStart;
								if (checkRowStop >= rowIndex)
								{
									checkRowStop++;
									do
									{
										// Only checked rows are printed, each as its label text at
										// x 85 on its own row. This lists the ticked options under
										// the caption.
										if (((MvModelUnit.TBoolMd)(object)checkColumn.get_Value(rowIndex)).Value)
										{
											Report.TextPrint(((MvModelUnit.TStrMd)(object)labelColumn.get_Value(rowIndex)).Value, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
											Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
										}
										rowIndex++;
									}
									while (rowIndex != checkRowStop);
								}
							}
							// The section closes with spacing amount 23 only when the section was
							// printed.
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(23));
						}
					}
					// The file-import section appears only when the import file name passes the
					// test, and it uses labels 42 to 45.
					if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(CompDataUnit.TCompData.GetFileImport_FileName(Report.AppStorageUnit), ("")) != 0)
					{
						Report.TextPrint(labels.get_Strings(42), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(3))), ((ReportTypesUnit.TTabAlignment)(0)));
						Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						// The import date is converted with DateToStr, and the row is printed if
						// that text passes the test.
						text = Borland.Vcl.Units.SysUtils.DateToStr(CompDataUnit.TCompData.GetFileImport_DateOfFileImport(Report.AppStorageUnit));
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(43), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						text = CompDataUnit.TCompData.GetFileImport_ApplicationName(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(44), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						// The file name is read a second time here for its own row, even though it
						// was already tested to open the section.
						text = CompDataUnit.TCompData.GetFileImport_FileName(Report.AppStorageUnit);
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(text, ("")) != 0)
						{
							Report.TextPrint(labels.get_Strings(45), (double)(0), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.TextPrint(text, (double)(85), AuditPrint.Units.AuditPrint.CnvFontAlias(((AuditPrint.TAuditFontAlias)(byte)(0))), ((ReportTypesUnit.TTabAlignment)(0)));
							Report.NewRow(((ReportTypesUnit.TRowSpacing)(0)));
						}
						// Closes the file-import section with the same spacing amount as the other
						// sections.
						Report.NewRow(((ReportTypesUnit.TRowSpacing)(3)), (int)(23));
					}
				} finally
				{
					// Releases the label list and both number formats created at the start,
					// whichever sections were printed.
					labels.Free();
					integerFormat.Free();
					decimalFormat.Free();
				}
				// Runs after the finally only when the body completed normally, and appends the
				// attachments of the given form item.
				Report.PrintAttachmentList(MvFormItemMd);
			}

			/// <summary>
			/// Factory used through the metaclass. It builds a new TPrintFundamentalData from the
			/// report name, storage unit, form item and form address it receives.
			/// </summary>
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new PrintFundamentalDataUnit.TPrintFundamentalData(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
