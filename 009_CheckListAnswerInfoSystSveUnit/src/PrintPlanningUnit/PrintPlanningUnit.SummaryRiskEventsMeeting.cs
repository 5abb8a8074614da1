/*
 * Prints the body sections of several audit planning forms and registers the related model, frame
 * and printout classes through nested Meta descriptor singletons. Each printout's
 * Meta.PrintBodyContent loads caption lines from a text file into a TStringList and looks up
 * models in the report's model manager, either under BasicAddress or under fixed
 * "/root/years[1]/..." paths. It prints the values it finds under those captions, frees the list
 * in a finally block, and then prints the form item's attachment list. Each Meta's static
 * constructor assigns Instance and then runs the described class's static constructor, and each
 * Meta has a factory override that returns a new instance built from its arguments. The model
 * descriptors return fixed form ids from HardCodedFormId, and the summary printout builds one of
 * its lookup addresses from such an id.
 */
namespace PrintPlanningUnit
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Vcl;
	using BaseAppStorageUnit;
	using AuditPrint;
	using MvNavigationTreeUnit;
	using MvModelUnit;
	using MvCompanyDescriptionUnit;
	using MvRoutineDescriptionUnit;
	using ReportTypesUnit;
	using ReTypes;
	/// <summary>
	/// Summary description for TPrintSummaryPlanning.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("PrintPlanningUnit")]
	public partial class TPrintSummaryPlanning : TAuditMvPrintout
	{
		#region System.Type ClassInfo support
		/// <summary>
		/// Class-level descriptor for TPrintSummaryPlanning. Its constructor records the described
		/// type's handle and the parent descriptor, and its overrides provide the printout body and
		/// the factory for this class.
		/// </summary>
		public new class Meta : TAuditMvPrintout.gm
		{
			/// <summary>
			/// Shared descriptor, assigned once by the static constructor, which the runtime runs
			/// before any static member of Meta is first used.
			/// </summary>
			public static new Meta Instance;
			public Meta()
			{
				this.FInstanceTypeHandle = typeof(TPrintSummaryPlanning).TypeHandle;
				this.FClassParent = TAuditMvPrintout.gm.biu;
			}
			static Meta()
			{
				Instance = new Meta();
				// Instance is assigned before the described class's static constructor is forced
				// to run. Any static setup in TPrintSummaryPlanning that reads Meta.Instance
				// therefore finds it already set.
				RuntimeHelpers.RunClassConstructor(typeof(TPrintSummaryPlanning).TypeHandle);
			}
			#region System.Type for class virtual methods
			/// <summary>
			/// Prints these sections in a fixed order: the key-ratio annotations, a materiality
			/// block, two conclusion memos, inherent risk, the fraud-risk conclusion, a free-text
			/// memo, four process memos and other annotations under BasicAddress. Captions come
			/// from SummaryPlanning.txt by entry index.
			/// </summary>
			public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
			{
				// Caption entries are addressed by position, so the indices used below must match
				// the line order of SummaryPlanning.txt.
				TStringList texts = new TStringList();
				try
				{
					// The whole body is skipped unless the file loads and holds more than 11
					// entries. For example, a file with 11 entries prints nothing here, but the
					// attachment list after the finally block still prints.
					if (AuditPrint.Units.AuditPrint.FillStringListFromFile(texts, "SummaryPlanning.txt")
					 && texts.Count > 11)
					{
						// Hämta årsbedömning
						TStrMd StrMd = ((TStrMd)(Report.MM.GetModelWithAddress("/root/years[1]/" + MvKeyRatioTypesUnit.TMvKeyRatioModel.Metaclass.Instance.GroupString() + "/" + MvKeyRatioTypesUnit.TMvKeyRatioModel.Metaclass.Instance.HardCodedFormId() + "/" + "annotations")));
						// The address joins "/root/years[1]/", the key-ratio model's group string,
						// its form id and "annotations". The memo prints under entry 1 only when
						// the model exists and the string comparison against "" is nonzero.
						if (StrMd != null && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(StrMd.Value, "") != 0)
							Report.PrintMemo(texts.get_Strings(1), StrMd.Value);
						// Hämta väsentlighet
						TMd AMd = Report.MM.GetModelWithAddress("/root/years[1]/" + TMvCompanyDescriptionModel.ij.brv.GroupString() + "/"
						 + TMvMaterialityNumberModel.Metaclass.Instance.HardCodedFormId());
						// Once the materiality model is found, the bold heading from entry 2 and a
						// small gap print even if none of the five child values exist.
						if (AMd != null)
						{
							Report.TextPrint(texts.get_Strings(2), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
							Report.NewRow(TRowSpacing.TRS_Smaller);
							// FindModel is called with false, and a null result skips the line. A
							// child found under this name must be a TFloatMd, or the cast throws
							// InvalidCastException.
							TFloatMd FloatMd = (TFloatMd)AMd.FindModel("total-result-error-in-qualified-opinion", false);
							if (FloatMd != null)
							{
								// Amounts are formatted with ffCurrency and 0 decimals, so a value
								// of 125000.6 prints rounded to 125001 in the locale's currency
								// style.
								Report.TextPrint(texts.get_Strings(3) +
								 Borland.Vcl.Units.SysUtils.FloatToStrF(FloatMd.Value, TFloatFormat.ffCurrency, 8, 0),
								 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
								Report.NewRow(TRowSpacing.TRS_Smaller);
							}
							FloatMd = (TFloatMd)AMd.FindModel("overall-work-materiality", false);
							if (FloatMd != null)
							{
								// Entry 16 captions the overall work materiality and prints
								// between the lines for entries 3 and 4, so print order does not
								// follow entry order.
								Report.TextPrint(texts.get_Strings(16) +
								 Borland.Vcl.Units.SysUtils.FloatToStrF(FloatMd.Value, TFloatFormat.ffCurrency, 8, 0),
								 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
								Report.NewRow(TRowSpacing.TRS_Smaller);
							}
							FloatMd = (TFloatMd)AMd.FindModel("limit-balance-sheet-item", false);
							if (FloatMd != null)
							{
								Report.TextPrint(texts.get_Strings(4) +
								 Borland.Vcl.Units.SysUtils.FloatToStrF(FloatMd.Value, TFloatFormat.ffCurrency, 8, 0),
								 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
								Report.NewRow(TRowSpacing.TRS_Smaller);
							}
							// This value and the next are read through TIntMd, and their Value is
							// passed straight to FloatToStrF. They print in the same currency
							// format as the float amounts.
							TIntMd IntMd = (TIntMd)AMd.FindModel("classification-error", false);
							if (IntMd != null)
							{
								Report.TextPrint(texts.get_Strings(5) +
								 Borland.Vcl.Units.SysUtils.FloatToStrF(IntMd.Value, TFloatFormat.ffCurrency, 8, 0),
								 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
								Report.NewRow(TRowSpacing.TRS_Smaller);
							}
							IntMd = (TIntMd)AMd.FindModel("distribution-amount-single-post", false);
							if (IntMd != null)
							{
								Report.TextPrint(texts.get_Strings(6) +
								 Borland.Vcl.Units.SysUtils.FloatToStrF(IntMd.Value, TFloatFormat.ffCurrency, 8, 0),
								 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal), TTabAlignment.taLeft);
								Report.NewRow(TRowSpacing.TRS_Smaller);
							}
							// Medium spacing with 23 closes the materiality block. It is added
							// only when the materiality model was found.
							Report.NewRow(TRowSpacing.TRS_Medium, 23);
						} // slut if
						// Summering av vad vi hittat, "kärnsynpunkter"
						StrMd = ((TStrMd)(Report.MM.GetModelWithAddress("/root/years[1]/" + TMvCompanyDescriptionModel.ij.brv.GroupString() + "/"
						 + TItEnvironmentCompanyDescriptionModel.Metaclass.Instance.HardCodedFormId() + "/" + "summary-memo")));
						// The address uses the group string from
						// TMvCompanyDescriptionModel.ij.brv, the form id of
						// TItEnvironmentCompanyDescriptionModel, and "summary-memo". Entry 7
						// captions it.
						if (StrMd != null && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(StrMd.Value, "") != 0)
							Report.PrintMemo(texts.get_Strings(7), StrMd.Value);
						// Slutsatser om processen för att göra riskbedömningar
						StrMd = ((TStrMd)(Report.MM.GetModelWithAddress("/root/years[1]/" + TMvRoutineDescriptionConsiderModel.Meta.Instance.GroupString() + "/"
						 + TMvRoutineDescriptionConsiderModel.Meta.Instance.HardCodedFormId() + "/" + "conclusion-memo")));
						// The address uses TMvRoutineDescriptionConsiderModel's own group string
						// and its HardCodedFormId "consider", so the path ends in
						// ".../consider/conclusion-memo".
						if (StrMd != null && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(StrMd.Value, "") != 0)
							Report.PrintMemo(texts.get_Strings(8), StrMd.Value);
						Report.NewRow(TRowSpacing.TRS_Smaller);
						// The inherent-risk section prints after the two conclusion memos and
						// before the fraud-risk conclusion, using the same caption list and
						// report.
						PrintInherentRisk(this, texts, Report);
						// Egen bedömning av risken att det föreligger fel p.g.g. av oriktigheter i årsredovisningen
						TCaptionValueBox CVB = TMvCompanyDescriptionModel.GetConclusionText(TMvCompanyDescriptionModel.ij.brv, Report.AppStorageUnit, TInregularityAndErrorsCompanyDescriptionModel.Metaclass.Instance.HardCodedFormId(),
						 "Vurdering af risiko for besvigelse" + "\r\n" + "- Konklusion på vurderingen af risikoen for besvigelser");
						// The value is looked up by the irregularity model's form id and a fixed
						// two-line question joined by CRLF. The printed caption comes from the
						// returned box, not from the text file.
						if (CVB != null && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(CVB.StrValue, "") != 0)
							Report.PrintMemo(CVB.Caption, CVB.StrValue);
						Report.NewRow(TRowSpacing.TRS_Smaller);
						// em-fritext
						string controlEM = TItEnvironmentCompanyDescriptionModel.GetControl_EndlessText(TItEnvironmentCompanyDescriptionModel.Metaclass.Instance, Report.AppStorageUnit);
						// This value arrives as a plain string rather than a model, so the string
						// comparison alone decides whether the memo under entry 10 prints.
						if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(controlEM, "") != 0)
							Report.PrintMemo(texts.get_Strings(10), controlEM);
						Report.NewRow(TRowSpacing.TRS_Smaller);
						// Process på företaget?
						StrMd = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "risk")));
						// The next four memos read children of this form's own BasicAddress in the
						// order risk, evaluation, selection, budget. Their caption entries are 18,
						// 20, 19 and 21, not ascending, and a small gap follows each one whether
						// or not it printed.
						if (StrMd != null && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(StrMd.Value, "") != 0)
							Report.PrintMemo(texts.get_Strings(18), StrMd.Value);
						Report.NewRow(TRowSpacing.TRS_Smaller);
						StrMd = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "evaluation")));
						if (StrMd != null && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(StrMd.Value, "") != 0)
							Report.PrintMemo(texts.get_Strings(20), StrMd.Value);
						Report.NewRow(TRowSpacing.TRS_Smaller);
						StrMd = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "selection")));
						if (StrMd != null && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(StrMd.Value, "") != 0)
							Report.PrintMemo(texts.get_Strings(19), StrMd.Value);
						Report.NewRow(TRowSpacing.TRS_Smaller);
						StrMd = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "budget")));
						if (StrMd != null && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(StrMd.Value, "") != 0)
							Report.PrintMemo(texts.get_Strings(21), StrMd.Value);
						Report.NewRow(TRowSpacing.TRS_Smaller);
						// Övriga iakttagelser?
						StrMd = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "annotations")));
						// The Count > 11 check above guarantees that entry 11 exists for this last
						// memo.
						if (StrMd != null && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(StrMd.Value, "") != 0)
							Report.PrintMemo(texts.get_Strings(11), StrMd.Value);
					} // slut if
				}
				finally
				{
					// Freed in finally, so the list is released even if a lookup, cast or print
					// above throws.
					texts.Free();
				}
				// Runs after the list is freed, whether or not the text file loaded. An exception
				// above skips it.
				Report.PrintAttachmentList(MvFormItemMd);
			}
			#endregion // System.Type for class virtual methods
			#region System.Type for class class methods
			/// <summary>
			/// Factory that builds a TPrintSummaryPlanning from report name, storage unit, form
			/// item and form address, so a caller holding only this descriptor can create the
			/// printout.
			/// </summary>
			public override object __n44d8890f883820620ec58307
			(
			 string ReportName,
			BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
			MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
			string FormAddress
			)
			{
				return new TPrintSummaryPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
			#endregion // System.Type for class class methods
		}
		#endregion // System.Type ClassInfo support
	}
}
namespace MvRoutineDescriptionUnit
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Vcl;
	using MvNavigationTreeUnit;
	using MvModelUnit;
	[Borland.Delphi.TUnitNameAttribute("MvRoutineDescriptionUnit")]
	public partial class TMvRoutineDescriptionConsiderModel : TMvRoutineDescriptionModel
	{
		#region System.Type ClassInfo support
		/// <summary>
		/// Descriptor for TMvRoutineDescriptionConsiderModel, following the same pattern as the
		/// printout descriptors.
		/// </summary>
		public new class Meta : TMvRoutineDescriptionModel.jn
		{
			public static new Meta Instance;
			public Meta()
			{
				this.FInstanceTypeHandle = typeof(TMvRoutineDescriptionConsiderModel).TypeHandle;
				this.FClassParent = TMvRoutineDescriptionModel.jn.blr;
			}
			static Meta()
			{
				Instance = new Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescriptionConsiderModel).TypeHandle);
			}
			#region System.Type for class virtual methods
			/// <summary>
			/// Returns "consider". The summary printout inserts this id into the address it reads
			/// "conclusion-memo" from, so changing it moves that lookup.
			/// </summary>
			public override String HardCodedFormId()
			{
				const String Result = "consider";
				return Result;
			}
			#endregion // System.Type for class virtual methods
			#region System.Type for class class methods
			/// <summary>
			/// Builds the model for a navigation form item.
			/// </summary>
			public override object __n44d8890f883820620ec58307
			(
			 MvNavigationTreeUnit.TMvFormItemMd ItemMd
			)
			{
				return new TMvRoutineDescriptionConsiderModel(ItemMd);
			}
			/// <summary>
			/// Builds the model from an XML element and file version. When LevelFlag is omitted, it
			/// takes its type's default value.
			/// </summary>
			public override object __n566f5a29dca06cb94da5635f
			(
			 IXMLNode ModelElement,
			String FileVersion,
			TMd.__n61fe8b8c67aa6043a72eb7fa LevelFlag = default(TMd.__n61fe8b8c67aa6043a72eb7fa)
			)
			{
				return new TMvRoutineDescriptionConsiderModel(ModelElement, FileVersion, LevelFlag);
			}
			#endregion // System.Type for class class methods
		}
		#endregion // System.Type ClassInfo support
	}
}
namespace MvRoutineDescriptionConsiderFrameUnit
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Vcl;
	[Borland.Delphi.TUnitNameAttribute("MvRoutineDescriptionConsiderFrameUnit")]
	public partial class TMvRoutineDescriptionConsiderFrame : TFrame, AuditMvViewUnit.IAuditViewGui
	{
		#region System.Type ClassInfo support
		/// <summary>
		/// Descriptor for the frame. Unlike the model and printout descriptors, it declares
		/// Instance without new and derives from the TFrame descriptor.
		/// </summary>
		public class Meta : TFrame.__nfdc455896f880c51fe8dffc6
		{
			public static Meta Instance;
			public Meta()
			{
				this.FInstanceTypeHandle = typeof(TMvRoutineDescriptionConsiderFrame).TypeHandle;
				this.FClassParent = Borland.Vcl.TFrame.__nfdc455896f880c51fe8dffc6.__nb235c1e93c71e7796b98d39c;
			}
			static Meta()
			{
				Instance = new Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TMvRoutineDescriptionConsiderFrame).TypeHandle);
			}
			#region System.Type for class class methods
			/// <summary>
			/// Builds the frame with AOwner as its owning component.
			/// </summary>
			public override object __n44d8890f883820620ec58307
			(
			 System.ComponentModel.Component AOwner
			)
			{
				return new TMvRoutineDescriptionConsiderFrame(AOwner);
			}
			#endregion // System.Type for class class methods
		}
		#endregion // System.Type ClassInfo support
	}
}
namespace MvPlanningUnit
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Vcl;
	using MvNavigationTreeUnit;
	using MvModelUnit;
	[Borland.Delphi.TUnitNameAttribute("MvPlanningUnit")]
	public partial class TMvRiskAnalysisPlanningModel : TMvPlanningModel
	{
		#region System.Type ClassInfo support
		/// <summary>
		/// This descriptor takes its parent from TMvPlanningModel.MetaTMvPlanningModel.Instance
		/// rather than from a nested field.
		/// </summary>
		public new class Meta : TMvPlanningModel.MetaTMvPlanningModel
		{
			public static new Meta Instance;
			public Meta()
			{
				this.FInstanceTypeHandle = typeof(TMvRiskAnalysisPlanningModel).TypeHandle;
				this.FClassParent = TMvPlanningModel.MetaTMvPlanningModel.Instance;
			}
			static Meta()
			{
				Instance = new Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TMvRiskAnalysisPlanningModel).TypeHandle);
			}
			#region System.Type for class virtual methods
			/// <summary>
			/// Returns "RiskAnalysis", which sets this model apart from the sibling
			/// TMvEvalOfInternalControlPlanningModel and its "EvalOfInternalControl".
			/// </summary>
			public override String HardCodedFormId()
			{
				const String Result = "RiskAnalysis";
				return Result;
			}
			#endregion // System.Type for class virtual methods
			#region System.Type for class class methods
			/// <summary>
			/// Builds the risk-analysis model for a navigation form item.
			/// </summary>
			public override object __n44d8890f883820620ec58307
			(
			 MvNavigationTreeUnit.TMvFormItemMd ItemMd
			)
			{
				return new TMvRiskAnalysisPlanningModel(ItemMd);
			}
			/// <summary>
			/// Builds the risk-analysis model from XML, passing the file version and level flag
			/// through.
			/// </summary>
			public override object __n566f5a29dca06cb94da5635f
			(
			 IXMLNode ModelElement,
			String FileVersion,
			TMd.__n61fe8b8c67aa6043a72eb7fa LevelFlag = default(TMd.__n61fe8b8c67aa6043a72eb7fa)
			)
			{
				return new TMvRiskAnalysisPlanningModel(ModelElement, FileVersion, LevelFlag);
			}
			#endregion // System.Type for class class methods
		}
		#endregion // System.Type ClassInfo support
	}
}
namespace PrintPlanningUnit
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Vcl;
	using BaseAppStorageUnit;
	using AuditPrint;
	using MvNavigationTreeUnit;
	using MvModelUnit;
	/// <summary>
	/// Summary description for TPrintRiskAnalysisPlanning.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("PrintPlanningUnit")]
	public partial class TPrintRiskAnalysisPlanning : TAuditMvPrintout
	{
		#region System.Type ClassInfo support
		/// <summary>
		/// Descriptor for the risk-analysis printout, with the same registration steps as the other
		/// printouts.
		/// </summary>
		public new class Meta : TAuditMvPrintout.gm
		{
			public static new Meta Instance;
			public Meta()
			{
				this.FInstanceTypeHandle = typeof(TPrintRiskAnalysisPlanning).TypeHandle;
				this.FClassParent = TAuditMvPrintout.gm.biu;
			}
			static Meta()
			{
				Instance = new Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TPrintRiskAnalysisPlanning).TypeHandle);
			}
			#region System.Type for class virtual methods
			/// <summary>
			/// Prints two memos, the disclose-risk text and the audit-risk text, under entries 0
			/// and 1 of RiskAnalysisPlanning.txt.
			/// </summary>
			public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
			{
				// This read happens before the try block. The result is dereferenced without a
				// check, so a model must exist at ".../audit-risk/discloserisk-text" for printing
				// to proceed.
				string StrDisclose = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "audit-risk/discloserisk-text"))).Value;
				TStringList texts = new TStringList();
				try
				{
					// Only the first memo depends on the load result. The second tests only Count
					// > 1.
					if (AuditPrint.Units.AuditPrint.FillStringListFromFile(texts, "RiskAnalysisPlanning.txt")
					 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(StrDisclose, "") != 0)
						Report.PrintMemo(texts.get_Strings(0), StrDisclose);
					// The variable is reused for the audit-risk text, which is also read without a
					// null check on the model.
					StrDisclose = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "audit-risk/auditrisk-text"))).Value;
					if (texts.Count > 1 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(StrDisclose, "") != 0)
						Report.PrintMemo(texts.get_Strings(1), StrDisclose);
				}
				finally
				{
					texts.Free();
				}
				// Attachments print after the list is freed.
				Report.PrintAttachmentList(MvFormItemMd);
			}
			#endregion // System.Type for class virtual methods
			#region System.Type for class class methods
			/// <summary>
			/// Builds the risk-analysis printout from its four arguments.
			/// </summary>
			public override object __n44d8890f883820620ec58307
			(
			 string ReportName,
			BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
			MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
			string FormAddress
			)
			{
				return new TPrintRiskAnalysisPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
			#endregion // System.Type for class class methods
		}
		#endregion // System.Type ClassInfo support
	}
}
namespace MvPlanningUnit
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Vcl;
	using MvNavigationTreeUnit;
	using MvModelUnit;
	[Borland.Delphi.TUnitNameAttribute("MvPlanningUnit")]
	public partial class TMvEvalOfInternalControlPlanningModel : TMvPlanningModel
	{
		#region System.Type ClassInfo support
		/// <summary>
		/// Descriptor for the internal-control evaluation model, linked to the planning model
		/// descriptor like its risk-analysis sibling.
		/// </summary>
		public new class Meta : TMvPlanningModel.MetaTMvPlanningModel
		{
			public static new Meta Instance;
			public Meta()
			{
				this.FInstanceTypeHandle = typeof(TMvEvalOfInternalControlPlanningModel).TypeHandle;
				this.FClassParent = TMvPlanningModel.MetaTMvPlanningModel.Instance;
			}
			static Meta()
			{
				Instance = new Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TMvEvalOfInternalControlPlanningModel).TypeHandle);
			}
			#region System.Type for class virtual methods
			/// <summary>
			/// Returns "EvalOfInternalControl" as this planning model's form id.
			/// </summary>
			public override String HardCodedFormId()
			{
				const String Result = "EvalOfInternalControl";
				return Result;
			}
			#endregion // System.Type for class virtual methods
			#region System.Type for class class methods
			/// <summary>
			/// Builds the internal-control evaluation model for a navigation form item.
			/// </summary>
			public override object __n44d8890f883820620ec58307
			(
			 MvNavigationTreeUnit.TMvFormItemMd ItemMd
			)
			{
				return new TMvEvalOfInternalControlPlanningModel(ItemMd);
			}
			/// <summary>
			/// Builds the internal-control evaluation model from XML, passing the file version and
			/// level flag through.
			/// </summary>
			public override object __n566f5a29dca06cb94da5635f
			(
			 IXMLNode ModelElement,
			String FileVersion,
			TMd.__n61fe8b8c67aa6043a72eb7fa LevelFlag = default(TMd.__n61fe8b8c67aa6043a72eb7fa)
			)
			{
				return new TMvEvalOfInternalControlPlanningModel(ModelElement, FileVersion, LevelFlag);
			}
			#endregion // System.Type for class class methods
		}
		#endregion // System.Type ClassInfo support
	}
}
namespace PrintPlanningUnit
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Vcl;
	using BaseAppStorageUnit;
	using AuditPrint;
	using MvNavigationTreeUnit;
	using MvModelUnit;
	using ReportTypesUnit;
	using ReTypes;
	using MvSummaryReviewUnit;
	/// <summary>
	/// Summary description for TPrintEventsAndObservationsPlanning.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("PrintPlanningUnit")]
	public partial class TPrintEventsAndObservationsPlanning : TAuditMvPrintout
	{
		#region System.Type ClassInfo support
		/// <summary>
		/// Descriptor for the events-and-observations printout.
		/// </summary>
		public new class Meta : TAuditMvPrintout.gm
		{
			public static new Meta Instance;
			public Meta()
			{
				this.FInstanceTypeHandle = typeof(TPrintEventsAndObservationsPlanning).TypeHandle;
				this.FClassParent = TAuditMvPrintout.gm.biu;
			}
			static Meta()
			{
				Instance = new Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TPrintEventsAndObservationsPlanning).TypeHandle);
			}
			#region System.Type for class virtual methods
			/// <summary>
			/// Prints either an own-text memo or seven prior-year summary blocks, then the
			/// previous-audit observations memo. Captions come from
			/// EventsAndObservationsPlanning.txt, and nothing in the body prints unless that file
			/// loads.
			/// </summary>
			public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
			{
				TStringList texts = new TStringList();
				try
				{
					if (AuditPrint.Units.AuditPrint.FillStringListFromFile(texts, "EventsAndObservationsPlanning.txt"))
					{
						#region Observationer
						// Information av Revisor angående tidigare observationer
						// ----------------------------------------------------------
						bool EditN = ((TBoolMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "editnotes"))).Value;
						// The editnotes flag picks the mode. True prints the own-text memo under
						// entry 0; false prints entry 0 as a bold heading followed by prior-year
						// blocks. The flag model is cast and read without a null check, so it must
						// exist.
						if (EditN)
						{ // Uppdateringsläge
							string Description = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "own-text"))).Value;
							// In this mode the memo prints without the string comparison that
							// guards the other memos in this file.
							Report.PrintMemo(texts.get_Strings(0), Description);
						}
						else
						{ // sammanställningsläge
							Report.TextPrint(texts.get_Strings(0), 0, AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold), TTabAlignment.taLeft);
							Report.NewRow(TRowSpacing.TRS_Smaller);
							// Each block passes TMvSummaryReviewModel.Meta.Instance and the
							// storage unit to a getter, then prints caption and text joined by
							// CRLF as one long text from column 0 to the right margin. The
							// returned box is used without a null check.
							TCaptionValueBox CVB = TMvSummaryReviewModel.GetSummationLastYear(TMvSummaryReviewModel.Meta.Instance, Report.AppStorageUnit);
							Report.LongTextPrint(CVB.Caption + "\r\n" + CVB.StrValue,
								0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
							Report.NewRow(TRowSpacing.TRS_Smaller);
							// The order is summation, risk-memo conclusion, minutes, update,
							// meeting notes, summary memo and conclusion, each followed by a small
							// gap.
							CVB = TMvSummaryReviewModel.GetConclusionOfRiskMemoLastYear(TMvSummaryReviewModel.Meta.Instance, Report.AppStorageUnit);
							Report.LongTextPrint(CVB.Caption + "\r\n" + CVB.StrValue,
								0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
							Report.NewRow(TRowSpacing.TRS_Smaller);
							CVB = TMvSummaryReviewModel.GetMinutesLastYear(TMvSummaryReviewModel.Meta.Instance, Report.AppStorageUnit);
							Report.LongTextPrint(CVB.Caption + "\r\n" + CVB.StrValue,
								0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
							Report.NewRow(TRowSpacing.TRS_Smaller);
							CVB = TMvSummaryReviewModel.GetUpdateLastYear(TMvSummaryReviewModel.Meta.Instance, Report.AppStorageUnit);
							Report.LongTextPrint(CVB.Caption + "\r\n" + CVB.StrValue,
								0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
							Report.NewRow(TRowSpacing.TRS_Smaller);
							CVB = TMvSummaryReviewModel.GetMeetingNotesLastYear(TMvSummaryReviewModel.Meta.Instance, Report.AppStorageUnit);
							Report.LongTextPrint(CVB.Caption + "\r\n" + CVB.StrValue,
								0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
							Report.NewRow(TRowSpacing.TRS_Smaller);
							CVB = TMvSummaryReviewModel.GetSummaryMemoLastYear(TMvSummaryReviewModel.Meta.Instance, Report.AppStorageUnit);
							Report.LongTextPrint(CVB.Caption + "\r\n" + CVB.StrValue,
								0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
							Report.NewRow(TRowSpacing.TRS_Smaller);
							CVB = TMvSummaryReviewModel.GetConclusionLastYear(TMvSummaryReviewModel.Meta.Instance, Report.AppStorageUnit);
							Report.LongTextPrint(CVB.Caption + "\r\n" + CVB.StrValue,
								0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afNormal));
							Report.NewRow(TRowSpacing.TRS_Smaller);
						}
						// This gap follows both modes, so the summary mode ends with two small
						// gaps in a row.
						Report.NewRow(TRowSpacing.TRS_Smaller);
						string Observations = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "observations-previous-audits-text"))).Value;
						// Entry 1 is used only when the list has more than one entry and the
						// observations pass the string comparison.
						if (texts.Count > 1 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Observations, "") != 0)
							Report.PrintMemo(texts.get_Strings(1), Observations); // Observationer
						#endregion
					}
				}
				finally
				{
					texts.Free();
				}
				// Attachments print after the list is freed.
				Report.PrintAttachmentList(MvFormItemMd);
			}
			#endregion // System.Type for class virtual methods
			#region System.Type for class class methods
			/// <summary>
			/// Builds the events-and-observations printout from its four arguments.
			/// </summary>
			public override object __n44d8890f883820620ec58307
			(
			 string ReportName,
			BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
			MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
			string FormAddress
			)
			{
				return new TPrintEventsAndObservationsPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
			#endregion // System.Type for class class methods
		}
		#endregion // System.Type ClassInfo support
	}
	/// <summary>
	/// Summary description for TPrintEventsAndObservationsPlanning2.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("PrintPlanningUnit")]
	public partial class TPrintEventsAndObservationsPlanning2 : TAuditMvPrintout
	{
		#region System.Type ClassInfo support
		/// <summary>
		/// Descriptor for the reduced events-and-observations printout.
		/// </summary>
		public new class Meta : TAuditMvPrintout.gm
		{
			public static new Meta Instance;
			public Meta()
			{
				this.FInstanceTypeHandle = typeof(TPrintEventsAndObservationsPlanning2).TypeHandle;
				this.FClassParent = TAuditMvPrintout.gm.biu;
			}
			static Meta()
			{
				Instance = new Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TPrintEventsAndObservationsPlanning2).TypeHandle);
			}
			#region System.Type for class virtual methods
			/// <summary>
			/// Prints only the previous-audit observations memo, under entry 0 of its own text
			/// file.
			/// </summary>
			public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
			{
				// Read before the try block. The model at this address must exist, because its
				// Value is taken without a check.
				string Observations = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "observations-previous-audits-text"))).Value;
				TStringList texts = new TStringList();
				try
				{
					if (AuditPrint.Units.AuditPrint.FillStringListFromFile(texts, "EventsAndObservationsPlanning2.txt")
					 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Observations, "") != 0)
						Report.PrintMemo(texts.get_Strings(0), Observations); // Observationer
				}
				finally
				{
					texts.Free();
				}
				Report.PrintAttachmentList(MvFormItemMd);
			}
			#endregion // System.Type for class virtual methods
			#region System.Type for class class methods
			/// <summary>
			/// Builds the reduced printout from its four arguments.
			/// </summary>
			public override object __n44d8890f883820620ec58307
			(
			 string ReportName,
			BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
			MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
			string FormAddress
			)
			{
				return new TPrintEventsAndObservationsPlanning2(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
			#endregion // System.Type for class class methods
		}
		#endregion // System.Type ClassInfo support
	}
}
namespace PrintPlanningUnit
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Vcl;
	using BaseAppStorageUnit;
	using AuditPrint;
	using MvNavigationTreeUnit;
	using MvModelUnit;
	using ReportTypesUnit;
	[Borland.Delphi.TUnitNameAttribute("PrintPlanningUnit")]
	public partial class TPrintPreparationMeeting : TAuditMvPrintout
	{
		#region System.Type ClassInfo support
		/// <summary>
		/// Descriptor for the preparation-meeting printout.
		/// </summary>
		public new class Meta : TAuditMvPrintout.gm
		{
			public static new Meta Instance;
			public Meta()
			{
				this.FInstanceTypeHandle = typeof(TPrintPreparationMeeting).TypeHandle;
				this.FClassParent = TAuditMvPrintout.gm.biu;
			}
			static Meta()
			{
				Instance = new Meta();
				RuntimeHelpers.RunClassConstructor(typeof(TPrintPreparationMeeting).TypeHandle);
			}
			#region System.Type for class virtual methods
			/// <summary>
			/// Prints either a significant-events checklist grid or a free-text answer, then the
			/// previous-audit observations. Captions come from Preparationmeeting.txt, and the grid
			/// layout comes from PreparationmeetingGrid.txt.
			/// </summary>
			public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
			{
				TStringList texts = new TStringList();
				// The storage unit is cast to TAuditStorageUnit to reach its ModelManager. The
				// cast throws if the report holds another storage type.
				AuditStorageUnit.TAuditStorageUnit SU = (AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit;
				// A second list that receives the grid file's lines and is passed to PrintGrid
				// together with the grid model.
				TStringList GridInfo = new TStringList();
				try
				{
					if (AuditPrint.Units.AuditPrint.FillStringListFromFile(texts, "Preparationmeeting.txt"))
					{
						// The flag is looked up twice, once to confirm it exists and once to read
						// it. A missing or false flag selects the free-text branch.
						if (SU.ModelManager.GetModelWithAddress(BasicAddress + "/" + "use-significant-checklist") != null
							 && ((TBoolMd)SU.ModelManager.GetModelWithAddress(BasicAddress + "/" + "use-significant-checklist")).Value)
						{
							// The bold heading from entry 0 spans to the right margin. The small
							// gap after it prints even when the heading does not.
							if (texts.Count > 1)
								Report.LongTextPrint(texts.get_Strings(0), 0, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(TAuditFontAlias.afBold));
							Report.NewRow(TRowSpacing.TRS_Smaller);
							TGridMd GridMd = (TGridMd)SU.ModelManager.GetModelWithAddress(BasicAddress + "/" + "significant-checklist" + "/" + "checklist");
							// The grid and its medium spacing of 14 print only if the grid file
							// loads. The grid model is cast as TGridMd before that test.
							if (AuditPrint.Units.AuditPrint.FillStringListFromFile(GridInfo, "PreparationmeetingGrid.txt"))
							{
								Report.PrintGrid(GridMd, GridInfo);
								Report.NewRow(TRowSpacing.TRS_Medium, 14);
							}
						}
						else
						{ // arbiten med aktuell mall har inte gjorts klar, varför datastrukturerna inte per automatik är anpassade
							// dåvarande fakta om granskningsmötet kan heller inte presenteras men man har istället en ruta med fritext
							// att svara på aktuella punkter...
							string ModelText = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "significant-event-text"))).Value;
							// In free-text mode, entry 0 captions the significant-event text, so
							// entry 0 serves as the caption for whichever mode is active.
							if (texts.Count > 0 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(ModelText, "") != 0)
								Report.PrintMemo(texts.get_Strings(0), ModelText);
						}
						// The observations memo follows either mode under entry 1. Its model must
						// exist, because Value is read directly.
						string Observations = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "observations-previous-audits-text"))).Value;
						if (texts.Count > 1 && Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Observations, "") != 0)
							Report.PrintMemo(texts.get_Strings(1), Observations);
					} // slut if
				}
				finally
				{
					// Only the caption list is released here.
					texts.Free();
				}
				// Attachments print after the try block, whichever branch ran.
				Report.PrintAttachmentList(MvFormItemMd);
			}
			#endregion // System.Type for class virtual methods
			#region System.Type for class class methods
			public override object __n44d8890f883820620ec58307
			(
			 string ReportName,
			BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit,
			MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd,
			string FormAddress
			)
			{
				// Builds the preparation-meeting printout from its four arguments.
				return new TPrintPreparationMeeting(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
			#endregion // System.Type for class class methods
		}
		#endregion // System.Type ClassInfo support
	}
}
