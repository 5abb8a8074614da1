/*
 * Prints one planning form: the nested ve type creates report instances through
 * __n44d8890f883820620ec58307 and fills the body with a captioned evaluation memo followed by the
 * form's attachment list.
 */
namespace PrintPlanningUnit {
	using AuditPrint;
	using BaseAppStorageUnit;
	using Borland.Vcl;
	using Borland.Vcl.Units;
	using FormatListUnit;
	using MemoTextSplitUnit;
	using CyveviaRowFrameUnit;
	using MvAuditStepModelsUnit;
	using MvModelUnit;
	using MvNavigationTreeUnit;
	using MvUtilsUnit;
	using System;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;
	[Borland.Delphi.TUnitNameAttribute("PrintPlanningUnit")]
	public class TPrintEvalEmphasisAndMethodPlanning : TAuditMvPrintout {
		#region constructor
		public TPrintEvalEmphasisAndMethodPlanning(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress) {
		}
		#endregion
		#region Overrides
		[CLSCompliant(false), ComVisible(false)]
		public class ve : AuditPrint.TAuditMvPrintout.gm {
			public static ve cah;
			#region ClassInfo
			/// <summary>
			/// Binds this class-info object to TPrintEvalEmphasisAndMethodPlanning and sets gm.biu
			/// as its parent.
			/// </summary>
			public ve() {
				FInstanceTypeHandle = typeof(TPrintEvalEmphasisAndMethodPlanning).TypeHandle;
				FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
			}
			/// <summary>
			/// Creates the shared cah instance, then forces the report class's static constructor
			/// to run.
			/// </summary>
			static ve() {
				cah = new TPrintEvalEmphasisAndMethodPlanning.ve();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintEvalEmphasisAndMethodPlanning).TypeHandle);
			}
			#endregion
			#region Overrides
			public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report) {
				string EvalEmphasisAndMethod;
				TStringList EvalSubItems;
				// A model of another type at this address makes the cast throw
				// InvalidCastException.
				EvalEmphasisAndMethod = ((MvModelUnit.TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "evaluation-emphasis-text"))).Value;
				EvalSubItems = new Borland.Vcl.TStringList();
				try {
					// The memo prints only when the file loads and the text is non-empty, with the
					// first loaded line as its caption.
					if (AuditPrint.Units.AuditPrint.FillStringListFromFile(EvalSubItems, "EvalEmphasisAndMethodPlanning.txt")) if (EvalEmphasisAndMethod != "") Report.PrintMemo(EvalSubItems.get_Strings(0), EvalEmphasisAndMethod);
				} finally {
					// Freed in finally so the list is released even when printing throws.
					EvalSubItems.Free();
				}
				// Attachments print whether or not the memo did.
				Report.PrintAttachmentList(MvFormItemMd);
			}
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress) {
				return new TPrintEvalEmphasisAndMethodPlanning(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
			#endregion
		}
		#endregion
	}
}
