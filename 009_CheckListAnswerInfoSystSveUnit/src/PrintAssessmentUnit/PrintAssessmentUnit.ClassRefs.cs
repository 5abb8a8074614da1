/*
 * Pairs form classes with reference objects that create them: each nested reference class builds
 * its outer printout from a report name, storage unit, form item and address, or its outer model
 * from a form item or an XML element, and the model references also return a fixed form id. Each
 * reference object is created once in a static constructor and kept in a static field. It records
 * its outer type's handle and sets FClassParent to the reference object of the base class, so the
 * references form a chain that follows the inheritance chain. The abstract base's reference yields
 * null instead of an instance. Both head printouts also print a body by reading caption texts from
 * a file, fetching model values by address and printing a checklist title, an optional answer
 * table, a conclusion memo and the attachments.
 */
namespace PrintAssessmentUnit
{
	[Borland.Delphi.TUnitName("PrintAssessmentUnit")]
	public partial class TPrintAssessM : TPrintBaseAssessment
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class sc : TPrintBaseAssessment.sd
		{
			/// <summary>
			/// Binds this reference to TPrintAssessM and sets its parent to the
			/// TPrintBaseAssessment reference, because TPrintAssessM derives from that class;
			/// following FClassParent walks up the inheritance chain.
			/// </summary>
			public sc()
			{
				this.FInstanceTypeHandle = typeof(PrintAssessmentUnit.TPrintAssessM).TypeHandle;
				// Reading TPrintBaseAssessment.sd.bud makes the runtime run sd's static
				// constructor first if it has not yet run, and that constructor is what stores an
				// instance in bud.
				this.FClassParent = TPrintBaseAssessment.sd.bud;
			}
			/// <summary>
			/// Runs once per type: the single sc instance is stored in buc before the outer class's
			/// static constructor is forced to run.
			/// </summary>
			static sc()
			{
				PrintAssessmentUnit.TPrintAssessM.sc.buc = new TPrintAssessM.sc();
				// RunClassConstructor runs TPrintAssessM's static constructor now instead of
				// waiting for first use of that type; if it has already run, the call does
				// nothing.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.TPrintAssessM).TypeHandle);
			}
			/// <summary>Makes the printout of a form.</summary>
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				// Each call returns a new TPrintAssessM built from the four arguments as given;
				// the reference object keeps no instance of its own.
				return new TPrintAssessM(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
	[Borland.Delphi.TUnitName("PrintAssessmentUnit")]
	public abstract partial class TPrintBaseAssessment : AuditPrint.TAuditMvPrintout
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class sd : AuditPrint.TAuditMvPrintout.gm
		{
			/// <summary>
			/// Parent is the reference held in AuditPrint.TAuditMvPrintout.gm.biu, the base class's
			/// side. sc, sf, sh, sj and sl in this file use bud, the instance built here, as their
			/// own parent.
			/// </summary>
			public sd()
			{
				this.FInstanceTypeHandle = typeof(PrintAssessmentUnit.TPrintBaseAssessment).TypeHandle;
				this.FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
			}
			/// <summary>
			/// Because sc, sf, sh, sj and sl read bud in their constructors, this must run before
			/// any of them is built, and the first read of bud triggers it.
			/// </summary>
			static sd()
			{
				PrintAssessmentUnit.TPrintBaseAssessment.sd.bud = new TPrintBaseAssessment.sd();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.TPrintBaseAssessment).TypeHandle);
			}
			/// <summary>
			/// TPrintBaseAssessment is abstract and cannot be constructed, so this factory returns
			/// null; a caller holding only the base reference gets no printout object.
			/// </summary>
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return null;
			}
		}
	}
}

namespace MvAssessmentUnit
{
	[Borland.Delphi.TUnitName("MvAssessmentUnit")]
	public partial class TMvAccountingNoteModel : TMvAssessment_Model
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class se : TMvAssessment_Model.ng
		{
			/// <summary>
			/// Links the TMvAccountingNoteModel reference to the one in TMvAssessment_Model.ng.bpj,
			/// matching the class's base TMvAssessment_Model.
			/// </summary>
			public se()
			{
				this.FInstanceTypeHandle = typeof(MvAssessmentUnit.TMvAccountingNoteModel).TypeHandle;
				this.FClassParent = TMvAssessment_Model.ng.bpj;
			}
			/// <summary>
			/// The single se instance is stored in bue before TMvAccountingNoteModel's static
			/// constructor is forced to run.
			/// </summary>
			static se()
			{
				MvAssessmentUnit.TMvAccountingNoteModel.se.bue = new TMvAccountingNoteModel.se();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvAssessmentUnit.TMvAccountingNoteModel).TypeHandle);
			}
			/// <summary>
			/// Fixed id for this model kind, the same for every instance: the literal
			/// accounting-note.
			/// </summary>
			public override string HardCodedFormId()
			{
				return "accounting-note";
			}
			/// <summary>
			/// Builds the model for a navigation-tree form item. The overload below builds the same
			/// type from a stored XML element instead.
			/// </summary>
			public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
			{
				return new TMvAccountingNoteModel(ItemMd);
			}
			/// <summary>
			/// Builds the model from an XML element and the version string of the file it was read
			/// from. The last argument defaults to enum value 0 when omitted and is passed to the
			/// constructor as is.
			/// </summary>
			public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)0)] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa l)
			{
				return new TMvAccountingNoteModel(ModelElement, FileVersion, l);
			}
		}
	}
}

namespace PrintAssessmentUnit
{
	[Borland.Delphi.TUnitName("PrintAssessmentUnit")]
	public partial class TPrintAccountingNote : TPrintBaseAssessment
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class sf : TPrintBaseAssessment.sd
		{
			/// <summary>
			/// Same chain as the other assessment printouts: handle of TPrintAccountingNote, and
			/// the base TPrintBaseAssessment reference as parent.
			/// </summary>
			public sf()
			{
				this.FInstanceTypeHandle = typeof(PrintAssessmentUnit.TPrintAccountingNote).TypeHandle;
				this.FClassParent = TPrintBaseAssessment.sd.bud;
			}
			static sf()
			{
				PrintAssessmentUnit.TPrintAccountingNote.sf.buf = new TPrintAccountingNote.sf();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.TPrintAccountingNote).TypeHandle);
			}
			/// <summary>Makes the printout of a form.</summary>
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				// Returns a fresh TPrintAccountingNote on every call; the four arguments go
				// straight to its constructor.
				return new TPrintAccountingNote(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}

namespace MvAssessmentUnit
{
	[Borland.Delphi.TUnitName("MvAssessmentUnit")]
	public partial class TMvNoteModel : TMvAssessment_Model
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class sg : TMvAssessment_Model.ng
		{
			/// <summary>
			/// Parent is the TMvAssessment_Model reference, like the other three model references
			/// in this file.
			/// </summary>
			public sg()
			{
				this.FInstanceTypeHandle = typeof(MvAssessmentUnit.TMvNoteModel).TypeHandle;
				this.FClassParent = TMvAssessment_Model.ng.bpj;
			}
			static sg()
			{
				MvAssessmentUnit.TMvNoteModel.sg.bug = new TMvNoteModel.sg();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvAssessmentUnit.TMvNoteModel).TypeHandle);
			}
			public override string HardCodedFormId()
			{
				// Returns note, which differs from accounting-note, cashflow and koncern, the ids
				// returned by the other model references in this file.
				return "note";
			}
			public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
			{
				return new TMvNoteModel(ItemMd);
			}
			public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)0)] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa l)
			{
				// XML path: the element, file version and the enum argument reach the TMvNoteModel
				// constructor unchanged.
				return new TMvNoteModel(ModelElement, FileVersion, l);
			}
		}
	}
}

namespace PrintAssessmentUnit
{
	[Borland.Delphi.TUnitName("PrintAssessmentUnit")]
	public partial class TPrintNote : TPrintBaseAssessment
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class sh : TPrintBaseAssessment.sd
		{
			public sh()
			{
				this.FInstanceTypeHandle = typeof(PrintAssessmentUnit.TPrintNote).TypeHandle;
				this.FClassParent = TPrintBaseAssessment.sd.bud;
			}
			/// <summary>
			/// The single sh instance is stored in buh, then TPrintNote's static constructor is
			/// forced to run.
			/// </summary>
			static sh()
			{
				PrintAssessmentUnit.TPrintNote.sh.buh = new TPrintNote.sh();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.TPrintNote).TypeHandle);
			}
			/// <summary>Makes the printout of a form.</summary>
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintNote(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}

namespace MvAssessmentUnit
{
	[Borland.Delphi.TUnitName("MvAssessmentUnit")]
	public partial class TMvCashFlowModel : TMvAssessment_Model
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class si : TMvAssessment_Model.ng
		{
			public si()
			{
				this.FInstanceTypeHandle = typeof(MvAssessmentUnit.TMvCashFlowModel).TypeHandle;
				this.FClassParent = TMvAssessment_Model.ng.bpj;
			}
			static si()
			{
				MvAssessmentUnit.TMvCashFlowModel.si.bui = new TMvCashFlowModel.si();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvAssessmentUnit.TMvCashFlowModel).TypeHandle);
			}
			public override string HardCodedFormId()
			{
				// Returns the literal cashflow for every TMvCashFlowModel, with no instance data
				// involved.
				return "cashflow";
			}
			public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
			{
				return new TMvCashFlowModel(ItemMd);
			}
			public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)0)] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa l)
			{
				// Builds a TMvCashFlowModel from a stored XML element; the form-item overload
				// above is the other way to create one.
				return new TMvCashFlowModel(ModelElement, FileVersion, l);
			}
		}
	}
}

namespace PrintAssessmentUnit
{
	[Borland.Delphi.TUnitName("PrintAssessmentUnit")]
	public partial class TPrintCashFlow : TPrintBaseAssessment
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class sj : TPrintBaseAssessment.sd
		{
			public sj()
			{
				this.FInstanceTypeHandle = typeof(PrintAssessmentUnit.TPrintCashFlow).TypeHandle;
				this.FClassParent = TPrintBaseAssessment.sd.bud;
			}
			/// <summary>
			/// Stores the single sj instance in buj, then forces TPrintCashFlow's static
			/// constructor to run.
			/// </summary>
			static sj()
			{
				PrintAssessmentUnit.TPrintCashFlow.sj.buj = new TPrintCashFlow.sj();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.TPrintCashFlow).TypeHandle);
			}
			/// <summary>Makes the printout of a form.</summary>
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintCashFlow(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}

namespace MvAssessmentUnit
{
	[Borland.Delphi.TUnitName("MvAssessmentUnit")]
	public partial class TMvKoncernModel : TMvAssessment_Model
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class sk : TMvAssessment_Model.ng
		{
			public sk()
			{
				this.FInstanceTypeHandle = typeof(MvAssessmentUnit.TMvKoncernModel).TypeHandle;
				this.FClassParent = TMvAssessment_Model.ng.bpj;
			}
			static sk()
			{
				MvAssessmentUnit.TMvKoncernModel.sk.buk = new TMvKoncernModel.sk();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MvAssessmentUnit.TMvKoncernModel).TypeHandle);
			}
			public override string HardCodedFormId()
			{
				// Returns the literal koncern, the fixed form id of TMvKoncernModel.
				return "koncern";
			}
			public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
			{
				return new TMvKoncernModel(ItemMd);
			}
			public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.DefaultParameterValue((MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)0)] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa l)
			{
				// Builds a TMvKoncernModel from an XML element, file version and enum argument.
				return new TMvKoncernModel(ModelElement, FileVersion, l);
			}
		}
	}
}

namespace PrintAssessmentUnit
{
	[Borland.Delphi.TUnitName("PrintAssessmentUnit")]
	public partial class TPrintKoncern : TPrintBaseAssessment
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class sl : TPrintBaseAssessment.sd
		{
			public sl()
			{
				this.FInstanceTypeHandle = typeof(PrintAssessmentUnit.TPrintKoncern).TypeHandle;
				this.FClassParent = TPrintBaseAssessment.sd.bud;
			}
			static sl()
			{
				PrintAssessmentUnit.TPrintKoncern.sl.bul = new TPrintKoncern.sl();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.TPrintKoncern).TypeHandle);
			}
			/// <summary>Makes the printout of a form.</summary>
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				// Returns a new TPrintKoncern for the given report name, storage unit, form item
				// and address.
				return new TPrintKoncern(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}

namespace PrintAssessmentUnit
{
	[Borland.Delphi.TUnitName("PrintAssessmentUnit")]
	public partial class TPrintAssessmentHead : AuditPrint.TAuditMvPrintout
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class sm : AuditPrint.TAuditMvPrintout.gm
		{
			/// <summary>
			/// This head printout derives straight from TAuditMvPrintout, so its parent is the
			/// gm.biu reference, not the assessment base reference bud.
			/// </summary>
			public sm()
			{
				this.FInstanceTypeHandle = typeof(PrintAssessmentUnit.TPrintAssessmentHead).TypeHandle;
				this.FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
			}
			static sm()
			{
				PrintAssessmentUnit.TPrintAssessmentHead.sm.bum = new TPrintAssessmentHead.sm();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintAssessmentUnit.TPrintAssessmentHead).TypeHandle);
			}
			public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
			{
				// Created here and freed in the finally block, including when a lookup or cast
				// throws.
				Borland.Vcl.TStringList aLines = new Borland.Vcl.TStringList();
				try
				{
					AuditPrint.Units.AuditPrint.FillStringListFromFile(aLines, "AssessmentHead.txt");
					// If the list is empty, only the checklist title is left out; the table and
					// memo checks below still run.
					if (aLines.Count > 0)
					{
						Report.PrintCheckList(aLines.get_Strings(0), MvFormItemMd);
					}
					// Addresses are joined with a slash: a BasicAddress of a/b gives
					// a/b/checklisten. The grid's columns are then fetched by their relative
					// names.
					MvModelUnit.TGridMd aGrid = (MvModelUnit.TGridMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "checklisten");
					MvModelUnit.TColMd aCaption = (MvModelUnit.TColMd)((MvModelUnit.TMd)aGrid).GetModelWithAddress("caption");
					MvModelUnit.TColMd aAnswers = (MvModelUnit.TColMd)((MvModelUnit.TMd)aGrid).GetModelWithAddress("answer");
					MvModelUnit.TColMd aNote = (MvModelUnit.TColMd)((MvModelUnit.TMd)aGrid).GetModelWithAddress("col-note");
					// The table prints when the answer column or the note column has content; when
					// both are empty it is left out, whatever the caption column holds.
					if (!aAnswers.IsEmptyColumn() || !aNote.IsEmptyColumn())
					{
						Report.PrintAuditActionControlledByNoteTable(aCaption, aAnswers, aNote, aGrid.RowCount());
					}
					// Conclusion text comes from the string model at BasicAddress/conclusion.
					string annotation = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusion")).Value;
					if (aLines.Count > 1 && !string.IsNullOrEmpty(annotation))
					{
						Report.PrintMemo(aLines.get_Strings(1), annotation);
					}
				}
				finally
				{
					aLines.Free();
				}
				// Runs after the finally block, so attachments print only when the body above
				// finished without an exception.
				Report.PrintAttachmentList(MvFormItemMd);
			}
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintAssessmentHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}

namespace PrintSummaryReviewUnit
{
	[Borland.Delphi.TUnitName("PrintSummaryReviewUnit")]
	public partial class TPrintSummaryReviewHead : AuditPrint.TAuditMvPrintout
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public partial class sn : AuditPrint.TAuditMvPrintout.gm
		{
			public sn()
			{
				this.FInstanceTypeHandle = typeof(PrintSummaryReviewUnit.TPrintSummaryReviewHead).TypeHandle;
				this.FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
			}
			static sn()
			{
				PrintSummaryReviewUnit.TPrintSummaryReviewHead.sn.bun = new TPrintSummaryReviewHead.sn();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrintSummaryReviewUnit.TPrintSummaryReviewHead).TypeHandle);
			}
			public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
			{
				string annotation = "";
				Borland.Vcl.TStringList aLines1 = new Borland.Vcl.TStringList();
				try
				{
					AuditPrint.Units.AuditPrint.FillStringListFromFile(aLines1, "SummaryReviewHead.txt");
					if (aLines1.Count > 0)
					{
						Report.PrintCheckList(aLines1.get_Strings(0), MvFormItemMd);
					}
					annotation = ((MvModelUnit.TStrMd)((AuditStorageUnit.TAuditStorageUnit)Report.AppStorageUnit).ModelManager.GetModelWithAddress(BasicAddress + "/" + "conclusion")).Value;
					// The memo needs both a second caption line and a non-empty conclusion; either
					// missing skips it.
					if (aLines1.Count > 1 && !string.IsNullOrEmpty(annotation))
					{
						Report.PrintMemo(aLines1.get_Strings(1), annotation);
					}
				}
				finally
				{
					aLines1.Free();
				}
				// Printed last, after the line list is freed, and only if nothing above threw.
				Report.PrintAttachmentList(MvFormItemMd);
			}
			public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
			{
				return new TPrintSummaryReviewHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
			}
		}
	}
}
