/*
 * Declares TChLiAnswer_InfoSysSve, a subclass of TChLiAnswer_InfoSysBase, with a nested class jb
 * derived from ja. When jb is first used, its static constructor builds one jb, stores it in brh
 * and forces the outer class's static initialization. Each jb records the outer type's handle and
 * a parent entry, and its factory method returns new TChLiAnswer_InfoSysSve objects.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using Cyvevia.System;
using Borland.Delphi;
using Borland.Vcl;
using Cyvevia.Vcl;
using Cyvevia.System.Generics;
using dbGlobalMd;
using FinancialModuleGlobalUnit;
using dbConstants;
using MkReportParserUnit;
using SmConstants;
using CheckListAnswer_InfoSystBaseUnit;
using SieToAccountUnit;
using CheckListAnswer_InfoSysteAssemblerUnit;
using Checklista_CommonGlobalUnit;
using MembershipLogicGlobalUnit;
using ApplicationGlobalUnit;
using DataModelAPIProperties;
using AccountRowManagerUnit;
using AccountsManagerUnit;
using AddressManagerUnit;
using AddressModelUnit;
using ChecklistAnswer_InfoSystUnit;
using DataModelUnit;
using DocumentGeneratorAPIProps;
using DocumentGeneratorGlobalUnit;
using FinancialYearsManagerUnit;
using GraphModelUnit;
using MvCashFlowForecastUnit;
using PostKodeRowUnit;
using ReportGeneratorAPIProps;
using ReportGeneratorGlobalUnit;
using StructuredInfo_sveUnit;
using StructuredInfoModelUnit;
using TransactionAnalysisAPIProps;
using TransactionAnalysisGlobalUnit;
using WordProcessorAPIProps;
using WordProcessorGlobalUnit;

namespace CheckListAnswer_InfoSystSveUnit {
	/// <summary>
	/// Class TChLiAnswer_InfoSysSve
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("CheckListAnswer_InfoSystSveUnit")]
	public class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase {

		#region TChLiAnswer_InfoSysSve inner types declaration

		#region jb class declaration
		/// <summary>
		/// Class jb
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class jb : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.ja {

			#region Singleton implementation

			// -----------------------------------------------------------------------------

			/// <summary>
			/// jb constructor
			/// </summary>
			public jb() {
				// Stores the outer class's handle, not jb's own, as the type this object stands
				// for.
				FInstanceTypeHandle = typeof(TChLiAnswer_InfoSysSve).TypeHandle;
				// Uses the entry held in the base's static brg as this one's parent.
				FClassParent = CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase.ja.brg;
			}
			// -----------------------------------------------------------------------------
			/// <summary>
			/// jb class constructor
			/// </summary>
			static jb() {
				// A static constructor runs only once, on first use of jb, so this assignment
				// happens once at that point and goes through the instance constructor above.
				brh = new TChLiAnswer_InfoSysSve.jb();
				// Runs the outer class's static constructor now, so its static state is ready
				// before anything reached through brh is used. If it has already run, this call
				// does nothing.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TChLiAnswer_InfoSysSve).TypeHandle);
			}
			// -----------------------------------------------------------------------------

			/// <summary>
			/// jb.Create()
			/// </summary>
			public virtual object __n44d8890f883820620ec58307() {
				// Each call builds a new object with the parameterless constructor, so two calls
				// never return the same instance.
				return new TChLiAnswer_InfoSysSve();
			}

			#endregion
		}
		#endregion

		#endregion
	}
}
