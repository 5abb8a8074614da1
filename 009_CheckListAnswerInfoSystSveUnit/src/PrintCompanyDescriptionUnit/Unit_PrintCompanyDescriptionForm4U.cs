/*
 * Prints the body of four company-description sections of an audit report, one for each nested
 * class ra, rb, rc and rd, all of which derive from CompanyDescriptionBaseMeta. Each
 * PrintBodyContent loads caption lines from a named text file into a TStringList. It then fetches
 * models from the storage unit's ModelManager at addresses made by appending a path to
 * BasicAddress, and writes captions, memos, tables and grids to the Report in a fixed order. A
 * caption at index i is used only when the list holds more than i lines, and memo text is printed
 * only when it is not empty. Each nested class also stores an instance of itself from its static
 * constructor and has a factory that returns a new instance of the outer class.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PrintCompanyDescriptionUnit;
using AuditPrint;
using AuditStorageUnit;
using ReportTypesUnit;
using MvCompanyDescriptionUnit;

namespace PrintCompanyDescriptionUnit
{
	[TUnitName("PrintCompanyDescriptionUnit")]
	public partial class TPrintInformationSystemCompanyDescription : TPrintCompanyDescriptionBase
	{
		#region class ra
		/// <summary>
		/// Metaclass for TPrintInformationSystemCompanyDescription; it supplies the section's body
		/// printing and its instance factory.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public new class ra : CompanyDescriptionBaseMeta
		{
			/// <summary>
			/// Links this metaclass to the outer type through its type handle and sets its parent
			/// to CompanyDescriptionBaseMeta.bsv.
			/// </summary>
			public ra()
			{
				FInstanceTypeHandle = typeof(TPrintInformationSystemCompanyDescription).TypeHandle;
				FClassParent = CompanyDescriptionBaseMeta.bsv;
			}

			// Initializer for class ra
			static ra()
			{
				// Stores a fresh instance in bta, then forces the outer class's static constructor
				// to run, so both types are initialized once ra is first used.
				bta = new TPrintInformationSystemCompanyDescription.ra();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintInformationSystemCompanyDescription).TypeHandle);
			}

			/// <summary>
			/// Prints the information-system section in this order: an optional yes/no checklist
			/// table, a block used only for NOR, the auditor memo, the applications column, seven
			/// topic memos, the risk list and then the attachments.
			/// </summary>
			public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
			{
				// Holds the caption lines and is freed in the finally block, so it is released
				// even when a cast or a print call throws.
				TStringList L = new TStringList();
				try
				{
					// This explicit cast throws InvalidCastException if the report's storage unit
					// is of another type.
					TAuditStorageUnit Storage = (TAuditStorageUnit) Report.AppStorageUnit;

					// The captions are used by index: 0 is the checklist heading, 1 the auditor
					// memo, 2 the heading before the applications, 3 the applications column, and
					// 4 to 10 the topic memos. For example, a three-line file prints both headings
					// and the auditor memo but skips the applications column and all seven topic
					// memos.
					if (AuditPrint.Units.AuditPrint.FillStringListFromFile(L, "CompanyDescriptionInformationSystem.txt") == true)
					{
						// The grid at BasicAddress/checklist supplies both the caption column and
						// the answer column for the yes/no table.
						MvModelUnit.TGridMd CheckModel = (MvModelUnit.TGridMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/checklist"));
						MvModelUnit.TColMd CaptionModel = (MvModelUnit.TColMd) CheckModel.GetModelWithAddress("caption");

						MvModelUnit.TColMd AnswerModel = (MvModelUnit.TColMd) CheckModel.GetModelWithAddress("answer");
						MvModelUnit.TColMd CommentModel = null;

						// The heading and the table are skipped when the answer column is empty;
						// the table's row count comes from the grid.
						if (!AnswerModel.IsEmptyColumn())
						{
							// Only the heading depends on the caption line; the new row and the
							// table still print when the file is empty.
							if (L.Count > 0) Report.TextPrint(L[0], 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afmComplimentingLabel));
							Report.NewRow(TRowSpacing.rsNormal);
							Report.PrintQuestionYesNoCommentTable(CaptionModel, AnswerModel, CommentModel, CheckModel.RowCount());
						}


                        // AnsiSameText ignores case, so "nor" or "Nor" also selects this block.
                        if (SysUtils.AnsiSameText(Storage.LocalLanguage, "NOR"))
                        {
                            string informationResponsible = "";
                            // IsDisabledRow is passed row 1 and fills informationResponsible
                            // through its ref argument; p starts at 1 and is also passed by
                            // reference, but its value is not used afterwards.
                            int p = 1;
                            TInformationSystemCompanyDescriptionModel.IsDisabledRow(Report.AppStorageUnit, 1, ref informationResponsible, ref p);

                            // The text is printed as a memo with an empty caption, after it passes
                            // through centreText.
                            Report.PrintMemo("", centreText(informationResponsible));
                        }

						string Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/auditor-memo"))).Value;
						// The memo prints only when its caption line exists and the text is not
						// the empty string.
						if (L.Count > 1 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[1], Txt);
						if (L.Count > 2) Report.TextPrint(L[2], 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afmComplimentingLabel));
						// This row break is always made, whether or not the heading at index 2 was
						// printed.
						Report.NewRow(TRowSpacing.rsNormal);

						// CheckModel is reused for the applications grid, so from here on it no
						// longer refers to the checklist.
						CheckModel = (MvModelUnit.TGridMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/applications"));
						MvModelUnit.TColMd ItemModel = (MvModelUnit.TColMd) CheckModel.GetModelWithAddress("application");

						// The column prints with the grid's row count, and only when the
						// application column has content.
						if (L.Count > 3 && !ItemModel.IsEmptyColumn()) Report.PrintColumn(L[3], ItemModel, CheckModel.RowCount());

						// The seven memos below follow the same pattern: read the text at an
						// address, then print it under the next caption, from index 4 for
						// systemmanager-memo to index 10 for summary-memo.
						Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/systemmanager-memo"))).Value;
						if (L.Count > 4 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[4], Txt);

						Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/hardware-memo"))).Value;
						if (L.Count > 5 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[5], Txt);

						Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/operatingsystem-memo"))).Value;
						if (L.Count > 6 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[6], Txt);

						Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/changesandupdates-memo"))).Value;
						if (L.Count > 7 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[7], Txt);

						Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/admission-memo"))).Value;
						if (L.Count > 8 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[8], Txt);

						Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/backup-memo"))).Value;
                        if (L.Count > 9 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[9], Txt);

						Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/summary-memo"))).Value;
						if (L.Count > 10 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[10], Txt);

						// The risk list is inside the loaded-file branch, so it is skipped along
						// with the captions when the file does not load.
						PrintRiskList(this, BasicAddress, MvFormItemMd, Report);

					}
				}
				finally
				{
					L.Free();
				}

                // Outside the try/finally, the attachments print even when the caption file does
                // not load, but not when an exception left the block above.
                Report.PrintAttachmentList(MvFormItemMd);
			}

			/// <summary>
			/// Builds a new TPrintInformationSystemCompanyDescription from the four arguments and
			/// returns it as an object.
			/// </summary>
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) => new TPrintInformationSystemCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
		} // end of ra
		#endregion class ra
	}

	/// <summary>
	/// Beräkningar kring väsentlighet
	/// </summary>
	[TUnitName("PrintCompanyDescriptionUnit")]
	public partial class TPrintMaterialityNumber : TPrintCompanyDescriptionBase
	{
		#region class rb
		/// <summary>
		/// Metaclass for TPrintMaterialityNumber, set up the same way as ra but with its own body
		/// printing.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public new class rb : CompanyDescriptionBaseMeta
		{
			public rb()
			{
				FInstanceTypeHandle = typeof(TPrintMaterialityNumber).TypeHandle;
				FClassParent = CompanyDescriptionBaseMeta.bsv;
			}

			// Initializer for class rb
			static rb()
			{
				// Stores the instance in btb and runs the outer type's static constructor.
				btb = new TPrintMaterialityNumber.rb();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintMaterialityNumber).TypeHandle);
			}

			/// <summary>
			/// Prints the materiality section: four amounts, a tax-limit memo for languages other
			/// than SVE, the annotations, the risk list, and then the attachments and a closing
			/// spacer.
			/// </summary>
			public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
			{
				TStringList L = new TStringList();
				try
				{
					TAuditStorageUnit Storage = (TAuditStorageUnit) Report.AppStorageUnit;

					if (AuditPrint.Units.AuditPrint.FillStringListFromFile(L, "MaterialityNumber.txt") == true)
					{
						// All four amounts print only when the file holds at least four lines;
						// with three lines or fewer the whole block is skipped, spacing rows
						// included.
						if (L.Count > 3)
						{
							double SupportAmount = ((MvModelUnit.TFloatMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/total-result-error-in-qualified-opinion"))).Value;
							// The caption is trimmed on the right and followed by one space and
							// the value in currency format, with precision 8 and zero decimals;
							// for example, 12345.6 shows as 12346 in the locale's currency format.
							Report.TextPrint(SysUtils.TrimRight(L[0]) + " " + SysUtils.FloatToStrF(SupportAmount, TFloatFormat.ffCurrency, 8, 0), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
							Report.NewRow(TRowSpacing.rsNormal);
							SupportAmount = ((MvModelUnit.TFloatMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/limit-balance-sheet-item"))).Value;
							Report.TextPrint(SysUtils.TrimRight(L[1]) + " " + SysUtils.FloatToStrF(SupportAmount, TFloatFormat.ffCurrency, 8, 0), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
							Report.NewRow(TRowSpacing.rsNormal);
							// Integer models are passed to the same currency formatting, so this
							// count prints like an amount.
							int SupportInt = ((MvModelUnit.TIntMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/classification-error"))).Value;
							Report.TextPrint(SysUtils.TrimRight(L[2]) + " " + SysUtils.FloatToStrF(SupportInt, TFloatFormat.ffCurrency, 8, 0), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
							Report.NewRow(TRowSpacing.rsNormal);
							SupportInt = ((MvModelUnit.TIntMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/distribution-amount-single-post"))).Value;
							Report.TextPrint(SysUtils.TrimRight(L[3]) + " " + SysUtils.FloatToStrF(SupportInt, TFloatFormat.ffCurrency, 8, 0), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
							Report.NewRow(TRowSpacing.rsNormal);
							// A double-spaced row closes the amounts block before the memos.
							Report.NewRow(TRowSpacing.rsDouble, 23, null);
						}

						string Txt;


						// The tax-limit memo is read only when LocalLanguage is not SVE, compared
						// without regard to case.
						if (!SysUtils.AnsiSameText(Storage.LocalLanguage, "SVE"))
						{ // TaxLimit
							MvModelUnit.TMd aModel = Storage.ModelManager.GetModelWithAddress((BasicAddress + "/taxlimit"));
							// The model at this address is checked for null before the cast; its
							// caption is index 15, so the file needs at least sixteen lines.
							if (aModel != null)
							{
								Txt = ((MvModelUnit.TStrMd) aModel).Value;
								if (L.Count > 15 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[15], Txt);
							}
						}

						Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/annotations"))).Value;
						// Annotations use index 4, right after the four amount captions, whether
						// or not index 15 exists.
						if (L.Count > 4 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[4], Txt);

                        PrintRiskList(this, BasicAddress, MvFormItemMd, Report);
					}

                    // Here the attachment list and the closing row are inside the try, so they run
                    // whether or not the caption file loads.
                    Report.PrintAttachmentList(MvFormItemMd);


					Report.NewRow(TRowSpacing.rsDouble, 23, null);
				}
				finally
				{
					L.Free();
				}
			}

			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) => new TPrintMaterialityNumber(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
		} // end of rb
		#endregion class rb
	}

	/// <summary>
	/// Ekonomi och IT-Miljö
	/// </summary>
	[TUnitName("PrintCompanyDescriptionUnit")]
	public partial class TPrintItEnvironmentCompanyDescription : TPrintCompanyDescriptionBase
	{
		#region class rc
		/// <summary>
		/// Metaclass for TPrintItEnvironmentCompanyDescription, built like ra.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public new class rc : CompanyDescriptionBaseMeta
		{
			public rc()
			{
				FInstanceTypeHandle = typeof(TPrintItEnvironmentCompanyDescription).TypeHandle;
				FClassParent = CompanyDescriptionBaseMeta.bsv;
			}

			// Initializer for class rc
			static rc()
			{
				// Stores the instance in btc and runs the outer type's static constructor.
				btc = new TPrintItEnvironmentCompanyDescription.rc();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintItEnvironmentCompanyDescription).TypeHandle);
			}

			/// <summary>
			/// Prints the IT-environment section: control risk; then the evaluation and the
			/// observation, each as a checklist grid or a memo chosen by a boolean model; then the
			/// control grid, the summary, the risk list and the attachments.
			/// </summary>
			public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
			{
				TStringList L = new TStringList();
				try
				{
					TAuditStorageUnit Storage = (TAuditStorageUnit) Report.AppStorageUnit;
					// This second list holds the checklist captions that are passed to each
					// PrintGrid call.
					TStringList CheckL = new TStringList();
					// Both files must load; because && stops at the first failure, CheckL stays
					// unfilled when the first file fails, and then only the attachment list
					// prints.
					if (AuditPrint.Units.AuditPrint.FillStringListFromFile(L, "CompanyDescriptionItEnvironment.txt") == true && AuditPrint.Units.AuditPrint.FillStringListFromFile(CheckL, "GenericCheckList.txt") == true)
					{
						// The caption at index 5 is read directly here, so the caption file is
						// expected to hold at least six lines.
						PrintControlRisk(this, Storage, L[5], Report);

						// When this flag is true, the grid at
						// BasicAddress/evaluation-checklist/checklist prints under caption 1; when
						// it is false, evaluation-memo prints under the same caption instead.
						if (((MvModelUnit.TBoolMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/use-evaluation-checklist"))).Value)
						{
							// The caption is printed across to the position returned by
							// GlueToRightMargin.
							if (L.Count > 1) Report.LongTextPrint(L[1], 0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afmComplimentingLabel));
							Report.NewRow(TRowSpacing.rsNormal);
							MvModelUnit.TGridMd CheckModel = (MvModelUnit.TGridMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/evaluation-checklist" + "/checklist"));
							Report.PrintGrid(CheckModel, CheckL);
							// The double row after the grid separates it from the next block.
							Report.NewRow(TRowSpacing.rsDouble, 14, null);
						}
						else
						{
							string Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/evaluation-memo"))).Value;
							if (L.Count > 1 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[1], Txt);

						}

						// The same either-or choice for observations, using caption 2 and either
						// the observation-checklist grid or the observation memo.
						if (((MvModelUnit.TBoolMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/use-observation-checklist"))).Value)
						{
							if (L.Count > 2) Report.LongTextPrint(L[2], 0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afmComplimentingLabel));
							Report.NewRow(TRowSpacing.rsNormal);
							MvModelUnit.TGridMd CheckModel = (MvModelUnit.TGridMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/observation-checklist" + "/checklist"));
							Report.PrintGrid(CheckModel, CheckL);
							Report.NewRow(TRowSpacing.rsDouble, 14, null);
						}
						else
						{
							string Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/observation"))).Value;
							if (L.Count > 2 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[2], Txt);
						}

						// The controls grid is read from BasicAddress/controls-model-endless and
						// printed under caption 3.
						if (L.Count > 3) PrintControlGrid(this, Storage, L[3], BasicAddress + "/" + "controls-model-endless", Report);

						string Txt1 = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/summary-memo"))).Value;
						// The summary heading uses the caption-row font and prints only with
						// non-empty text; the memo then follows with an empty caption.
						if (L.Count > 4 && System.String.Compare(Txt1, "") != 0)
						{
							Report.TextPrint(L[4], 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afmCaptionRow));
							Report.NewRow(TRowSpacing.rsNormal);
							Report.PrintMemo("", Txt1);
						}

						PrintRiskList(this, BasicAddress, MvFormItemMd, Report);
						// A one-and-a-half row spacing follows the risk list inside the
						// loaded-files branch.
						Report.NewRow(TRowSpacing.rsOneAndHalf);
					}

				}
				finally
				{
					L.Free();
				}

                Report.PrintAttachmentList(MvFormItemMd);
			}

			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) => new TPrintItEnvironmentCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
		} // end of rc
		#endregion class rc
	}


	/// <summary>
	/// Oegentligheter och fel
	/// </summary>
	[TUnitName("PrintCompanyDescriptionUnit")]
	public partial class TPrintInregularityAndErrorsCompanyDescription : TPrintCompanyDescriptionBase
	{
		#region class rd
		/// <summary>
		/// Metaclass for TPrintInregularityAndErrorsCompanyDescription, built like ra.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public new class rd : CompanyDescriptionBaseMeta
		{
			public rd()
			{
				FInstanceTypeHandle = typeof(TPrintInregularityAndErrorsCompanyDescription).TypeHandle;
				FClassParent = CompanyDescriptionBaseMeta.bsv;
			}

			// Initializer for class rd
			static rd()
			{
				// Stores the instance in btd and runs the outer type's static constructor.
				btd = new TPrintInregularityAndErrorsCompanyDescription.rd();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintInregularityAndErrorsCompanyDescription).TypeHandle);
			}

			/// <summary>
			/// Prints the irregularities-and-errors section: three memos, two risk-factor grids, a
			/// special-risk grid, a conclusion memo, the risk list, and then the attachments.
			/// </summary>
			public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
			{
				TStringList L = new TStringList();
				try
				{
					TAuditStorageUnit Storage = (TAuditStorageUnit) Report.AppStorageUnit;
					if (AuditPrint.Units.AuditPrint.FillStringListFromFile(L, "CompanyDescriptionInregularityAndErrors.txt"))
					{
						string Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/result1-memo"))).Value;
						if (L.Count > 0 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[0], Txt);

						Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/smallcompany-memo"))).Value;
						if (L.Count > 1 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[1], Txt);

						Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/unexpected-memo"))).Value;
						if (L.Count > 2 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[2], Txt);

						// Indices 3 and 4 print the risk-factor grids found under
						// BasicAddress/financial-report-errors and BasicAddress/owner-errors.
						if (L.Count > 3) PrintRiskFactorsGrid(this, L[3],(BasicAddress + "/" +"financial-report-errors"),Report);
						if (L.Count > 4) PrintRiskFactorsGrid(this, L[4],(BasicAddress + "/" +"owner-errors"),Report);
						// The special-risk grid receives the storage unit, the report, caption 5
						// and BasicAddress itself rather than a sub-address.
						if (L.Count > 5) PrintRiskSpecialRiskToggelOnGrid(this, Report.AppStorageUnit, Report, L[5], BasicAddress);

						Txt = ((MvModelUnit.TStrMd) Storage.ModelManager.GetModelWithAddress((BasicAddress + "/conclusion-memo"))).Value;
						// The conclusion memo at index 6 comes after the grids, so it prints below
						// them.
						if (L.Count > 6 && System.String.Compare(Txt, "") != 0) Report.PrintMemo(L[6], Txt);

						PrintRiskList(this, BasicAddress, MvFormItemMd, Report);
					}
				}
				finally
				{
					L.Free();
				}

                // The attachments print after the finally block, whether or not the caption file
                // loaded.
                Report.PrintAttachmentList(MvFormItemMd);

			}

			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) => new TPrintInregularityAndErrorsCompanyDescription(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
		} // end of rd
		#endregion class rd
	}
}
