/*
 * Prints a print tree as one continuous report with a fixed title, reusing the base printout's
 * headers and footers. The constructor stores the tree, and Body hands it all of the content in a
 * single call.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using AuditPrint;
using PrintTreeUnit;
using AuditReportGeneratorUnit;
using BaseAppStorageUnit;
using CyveviaSystemTypes;
using MvNavigationTreeUnit;
using RendableReportUnit;

namespace PrintDlgUnit
{
	[TUnitName ("PrintDlgUnit")]
	public partial class TNoPageBreakReport : TAuditMvPrintout
	{
		/// <summary>
		/// Set only by the constructor; Body dereferences it, so a null tree fails at print time.
		/// </summary>
		internal TPrintTreeRoot FPrintTree = null;
		internal TReportGeneratorSettings FSettings = new TReportGeneratorSettings ();
		
		public TNoPageBreakReport (TBaseAppStorageUnit AppStorageUnit, TPrintTreeRoot PrintTree) : base ("Komprimeret udskrift", AppStorageUnit, null, "")
		{
			//(AppStorageUnit: TBaseAppStorageUnit; PrintTree: TPrintTreeRoot);
			FPrintTree = PrintTree;
		}
		
		public override void Destroy ()
		{
			// The Disposed_ flag makes repeat calls no-ops, so the settings are freed only once.
			if (! Disposed_) {
				this.FSettings.Free ();
				base.Destroy ();
				this.Disposed_ = true;
			}
		}
		
		public override void Header (int aPage)
		{
			//(aPage: integer);
			base.Header (aPage);
		}
		public override void Footer (int aPage)
		{
			//(aPage: integer);
			base.Footer (aPage);
		}
		public override void Body ()
		{
			TReportGeneratorSettings TmpSettings = new TReportGeneratorSettings ();
			
			// The whole tree prints in this one call, without per-item calls through
			// PrintBodyContent.
			FPrintTree.Print (true, false);
			
			TmpSettings.Free ();
		}
		/// <summary>
		/// Left empty, so this report adds no per-item body content of its own.
		/// </summary>
		public override void PrintBodyContent (string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
		{
			//(BasicAddress: string; MvFormItemMd: TMvFormItemMd; Report: TAuditMvPrintout);
		}
		/// <summary>
		/// NoOfPrintOuts defaults to 1 when callers omit it.
		/// </summary>
		[TMethod (4)]
		public static void Print (TNoPageBreakReport.fn Self, TBaseAppStorageUnit AppStorageUnit, CyveviaSystemTypes.TReportBehaviour ReportBehaviour, [System.Runtime.InteropServices.DefaultParameterValue (1)] int NoOfPrintOuts)
		{
		}
	}
}
