/*
 * Builds printed reports for closing-audit and routine-description forms and defines two
 * closing-audit check-list models. Each printout or model type has a nested class object. That
 * object records the outer type's handle and a parent class object, keeps one static instance of
 * itself, and creates outer instances through factory overrides that pass their arguments straight
 * to the outer constructor. The two head printouts read captions from a text file into a string
 * list. They print check lists and memo texts that the shared model manager finds by address, free
 * the list, and then print the attachments. The check-list printouts share an abstract base and
 * differ only in the caption file name their class objects return.
 */
namespace PrintClosingAuditCheckListUnit
{
    using Borland.Delphi;
    using Borland.Vcl;
    using CyveviaRowFrameUnit;
    using MvClosingAuditCheckListUnit;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using MvRoutineDescriptionUnit;
    using ReportTypesUnit;
    using System;
    using System.Resources;
    using System.Runtime.InteropServices;

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintClosingAuditHead : AuditPrint.TAuditMvPrintout
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class TPrintClosingAuditHeadClass : AuditPrint.TAuditMvPrintout.gm
        {
            /// <summary>
            /// Class object for the closing-audit head printout. The base constructor runs first,
            /// so the two assignments below replace whatever it stored in the handle and parent
            /// fields.
            /// </summary>
            public TPrintClosingAuditHeadClass() : base()
            {
                // Records the outer printout type, so this class object stands for
                // TPrintClosingAuditHead rather than for its base printout type.
                this.FInstanceTypeHandle = typeof(TPrintClosingAuditHead).TypeHandle;
                // Links to biu as the parent class object, the same parent that the
                // routine-description head and the abstract check-list base use.
                this.FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
            }
        
            /// <summary>
            /// Runs at most once per application domain, before the nested class is first used. It
            /// stores the class object and then makes sure the outer printout type's own static
            /// constructor has run as well.
            /// </summary>
            static TPrintClosingAuditHeadClass()
            {
                // The class object is created before the outer type is initialized, so the field
                // is already set if the outer type's static constructor reads it.
                PrintClosingAuditHeadClassInstance = new TPrintClosingAuditHead.TPrintClosingAuditHeadClass();
                // RunClassConstructor runs the outer type's static constructor only if it has not
                // run yet; a later call does nothing.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintClosingAuditHead).TypeHandle);
            }
        
            /// <summary>
            /// Prints the head section in a fixed order: a check list titled by caption 0, then the
            /// description memo under caption 1, then the form's attachment list. Report supplies
            /// the print calls and the model manager MM that resolves addresses.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                // The list is owned here and freed in the finally block, so it is released even if
                // the file read, the model lookup or a print call throws.
                Borland.Vcl.TStringList captions = new Borland.Vcl.TStringList();
                try
                {
                    // The Boolean result of the read is ignored here. Each later use checks Count
                    // instead, so a missing or short caption file only drops the titled parts and
                    // does not stop the printout.
                    AuditPrint.Units.AuditPrint.FillStringListFromFile(captions, "ClosingAuditHead.txt");
                    if (captions.Count > 0)
                    {
                        // Caption 0 titles the check list built from this form item.
                        Report.PrintCheckList(captions.get_Strings(0), MvFormItemMd);
                    }
        
                    // The key is BasicAddress plus "/descriptiontext-memo"; for BasicAddress
                    // "forms/head" the lookup key is "forms/head/descriptiontext-memo". The result
                    // is cast to TStrMd and its Value read. This lookup runs even when no caption
                    // was loaded.
                    string memoText = ((MvModelUnit.TStrMd)(object)Report.MM.GetModelWithAddress(string.Concat(BasicAddress, "/", "descriptiontext-memo"))).Value;
                    // Both tests must pass. With only one caption there is no title for the memo,
                    // and CompareStr returns 0 for an empty memo, which is then skipped.
                    if (captions.Count > 1 && Borland.Delphi.Units.System.CompareStr(memoText, "") != 0)
                    {
                        // Caption 1 is printed as the memo heading, with the stored text under it.
                        Report.PrintMemo(captions.get_Strings(1), memoText);
                    }
                }
                finally
                {
                    // Free runs on both normal and exceptional exit from the try block, so the
                    // caption list never outlives this call.
                    captions.Free();
                }
        
                // This call comes after the finally block, so it is reached only when nothing
                // above threw. It prints whether or not any caption or memo was printed.
                Report.PrintAttachmentList(MvFormItemMd);
            }
        
            /// <summary>
            /// Factory override that builds a new TPrintClosingAuditHead from the same four
            /// arguments. It returns the printout typed as object, so callers must cast it back.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintClosingAuditHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

}

namespace MvClosingAuditCheckListUnit
{
    using Borland.Delphi;
    using Borland.Vcl;
    using MvModelUnit;
    using MvRoutineDescriptionUnit;
    using ReportTypesUnit;
    using System;
    using System.Resources;
    using System.Runtime.InteropServices;

    [Borland.Delphi.TUnitName("MvClosingAuditCheckListUnit")]
    public partial class TMvAdministrationCACheckListModel : TMvBaseClosingAuditCheckListModel
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class TMvAdministrationCACheckListModelClass : TMvBaseClosingAuditCheckListModel.nb
        {
            /// <summary>
            /// Class object for the administration check-list model. The two assignments come after
            /// base(), so they replace the values the base constructor set.
            /// </summary>
            public TMvAdministrationCACheckListModelClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TMvAdministrationCACheckListModel).TypeHandle;
                // The parent is bpe from the base model's nested class. The communication model
                // below uses the same parent, so both models hang from one parent object.
                this.FClassParent = TMvBaseClosingAuditCheckListModel.nb.bpe;
            }
        
            /// <summary>
            /// Stores the class object for this model, then makes sure the model type's own static
            /// constructor has run.
            /// </summary>
            static TMvAdministrationCACheckListModelClass()
            {
                MvAdministrationCACheckListModelClassInstance = new TMvAdministrationCACheckListModel.TMvAdministrationCACheckListModelClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvAdministrationCACheckListModel).TypeHandle);
            }
        
            /// <summary>
            /// Fixed form id for this model. Each model class here returns its own literal, and the
            /// communication model returns a different one.
            /// </summary>
            public override string HardCodedFormId()
            {
                return "administration-check-list";
            }
        
            /// <summary>
            /// Builds a model for a navigation-tree form item. No other work is done here, so all
            /// setup happens in the outer constructor.
            /// </summary>
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
            {
                return new TMvAdministrationCACheckListModel(ItemMd);
            }
        
            /// <summary>
            /// Builds a model from an XML element and a file version. LoadMode defaults to the enum
            /// value 0 when a caller leaves it out and is passed through unchanged.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)0)] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa LoadMode)
            {
                return new TMvAdministrationCACheckListModel(ModelElement, FileVersion, LoadMode);
            }
        }
    }

}

namespace PrintClosingAuditCheckListUnit
{
    using Borland.Delphi;
    using CyveviaRowFrameUnit;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using ReportTypesUnit;
    using System;
    using System.Resources;
    using System.Runtime.InteropServices;

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintAdministrationCACheckList : TPrintBaseClosingAuditCheckList
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class TPrintAdministrationCACheckListClass : TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass
        {
            /// <summary>
            /// Class object for the administration check-list printout. base() first runs the base
            /// check-list class constructor, which sets the handle and the parent; the two lines
            /// below then overwrite both.
            /// </summary>
            public TPrintAdministrationCACheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintAdministrationCACheckList).TypeHandle;
                // The parent is the single base check-list class object stored by the base's
                // static constructor, not biu. That puts this printout one level below the
                // abstract base in the chain of class objects.
                this.FClassParent = TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass.PrintBaseClosingAuditCheckListClassInstance;
            }
        
            static TPrintAdministrationCACheckListClass()
            {
                // Created once and kept in the static field; every later read of the field returns
                // this same object.
                PrintAdministrationCACheckListClassInstance = new TPrintAdministrationCACheckList.TPrintAdministrationCACheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAdministrationCACheckList).TypeHandle);
            }
        
            /// <summary>
            /// Overrides the base's virtual GetFileName, so a call through a base-typed class
            /// object returns this name instead of the base's result.
            /// </summary>
            public override string GetFileName()
            {
                return "ClosingAuditAdministrationCACheckList.txt";
            }
        
            /// <summary>Makes the printout of a form.</summary>
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Passes the four arguments in the order the outer constructor takes them and
                // returns the new printout as object.
                return new TPrintAdministrationCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public abstract partial class TPrintBaseClosingAuditCheckList : AuditPrint.TAuditMvPrintout
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class TPrintBaseClosingAuditCheckListClass : AuditPrint.TAuditMvPrintout.gm
        {
            /// <summary>
            /// Class object for the abstract check-list base. Every check-list printout class
            /// object below derives from this class and names its instance as parent.
            /// </summary>
            public TPrintBaseClosingAuditCheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintBaseClosingAuditCheckList).TypeHandle;
                // Unlike its subclasses, the base links straight to biu, the same parent the head
                // printouts use.
                this.FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
            }
        
            /// <summary>
            /// Assigns PrintBaseClosingAuditCheckListClassInstance, which each subclass constructor
            /// reads as its parent, so this constructor must have run before any subclass reads
            /// that field.
            /// </summary>
            static TPrintBaseClosingAuditCheckListClass()
            {
                PrintBaseClosingAuditCheckListClassInstance = new TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintBaseClosingAuditCheckList).TypeHandle);
            }
        
            /// <summary>
            /// Subclasses override this to name their own caption text file; the base names none.
            /// </summary>
            public virtual string GetFileName()
            {
                return "";
            }
        
            /// <summary>
            /// Returns null because TPrintBaseClosingAuditCheckList is abstract and cannot be
            /// constructed. Each subclass overrides this to return a printout of its own type.
            /// </summary>
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return null;
            }
        }
    }

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintBookkeepingCACheckList : TPrintBaseClosingAuditCheckList
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class TPrintBookkeepingCACheckListClass : TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass
        {
            /// <summary>
            /// Class object for the bookkeeping printout. It follows the administration pattern and
            /// differs only in the type handle and the caption file.
            /// </summary>
            public TPrintBookkeepingCACheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintBookkeepingCACheckList).TypeHandle;
                this.FClassParent = TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass.PrintBaseClosingAuditCheckListClassInstance;
            }
        
            static TPrintBookkeepingCACheckListClass()
            {
                PrintBookkeepingCACheckListClassInstance = new TPrintBookkeepingCACheckList.TPrintBookkeepingCACheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintBookkeepingCACheckList).TypeHandle);
            }
        
            public override string GetFileName()
            {
                // The name carries no directory, so where the file is searched for is decided by
                // the code that uses it.
                return "ClosingAuditBookkeepingCACheckList.txt";
            }
        
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Each call returns a fresh bookkeeping printout; nothing is cached between calls.
                return new TPrintBookkeepingCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintMoneyCACheckList : TPrintBaseClosingAuditCheckList
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class TPrintMoneyCACheckListClass : TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass
        {
            /// <summary>
            /// Class object for the money check-list printout. Besides the type handle, the file
            /// name below is all that separates it from its siblings.
            /// </summary>
            public TPrintMoneyCACheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintMoneyCACheckList).TypeHandle;
                this.FClassParent = TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass.PrintBaseClosingAuditCheckListClassInstance;
            }
        
            static TPrintMoneyCACheckListClass()
            {
                PrintMoneyCACheckListClassInstance = new TPrintMoneyCACheckList.TPrintMoneyCACheckListClass();
                // After the class object exists, the outer printout type's static constructor is
                // forced to run, so touching this nested class also initializes
                // TPrintMoneyCACheckList.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintMoneyCACheckList).TypeHandle);
            }
        
            public override string GetFileName()
            {
                return "ClosingAuditMoneyLaunderingCheckList.txt";
            }
        
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Builds and returns a new money check-list printout from the caller's arguments.
                return new TPrintMoneyCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintUsingCACheckList : TPrintBaseClosingAuditCheckList
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class TPrintUsingCACheckListClass : TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass
        {
            /// <summary>
            /// Class object for the using-others'-work printout. The assignments again overwrite
            /// the values the base constructor set.
            /// </summary>
            public TPrintUsingCACheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintUsingCACheckList).TypeHandle;
                this.FClassParent = TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass.PrintBaseClosingAuditCheckListClassInstance;
            }
        
            static TPrintUsingCACheckListClass()
            {
                // Written once here; later reads of PrintUsingCACheckListClassInstance share this
                // object.
                PrintUsingCACheckListClassInstance = new TPrintUsingCACheckList.TPrintUsingCACheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintUsingCACheckList).TypeHandle);
            }
        
            public override string GetFileName()
            {
                // The caption file for this check list; it is returned exactly as written.
                return "ClosingAuditUsingOthersWorkCheckList.txt";
            }
        
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintUsingCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintEventCACheckList : TPrintBaseClosingAuditCheckList
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class TPrintEventCACheckListClass : TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass
        {
            /// <summary>
            /// Class object for the event check-list printout, built in the same order as its
            /// siblings: base constructor first, then the two overrides of handle and parent.
            /// </summary>
            public TPrintEventCACheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintEventCACheckList).TypeHandle;
                this.FClassParent = TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass.PrintBaseClosingAuditCheckListClassInstance;
            }
        
            static TPrintEventCACheckListClass()
            {
                PrintEventCACheckListClassInstance = new TPrintEventCACheckList.TPrintEventCACheckListClass();
                // Running the outer type's static constructor here means that touching the class
                // object alone is enough to initialize TPrintEventCACheckList too.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintEventCACheckList).TypeHandle);
            }
        
            public override string GetFileName()
            {
                return "ClosingAuditEventAfterBalanceSheetDayCheckList.txt";
            }
        
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Returns a new event check-list printout.
                return new TPrintEventCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintStatementCACheckList : TPrintBaseClosingAuditCheckList
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class TPrintStatementCACheckListClass : TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass
        {
            /// <summary>
            /// Class object for the statement check-list printout. Its parent is the shared base
            /// class object, like every other check list.
            /// </summary>
            public TPrintStatementCACheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintStatementCACheckList).TypeHandle;
                this.FClassParent = TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass.PrintBaseClosingAuditCheckListClassInstance;
            }
        
            static TPrintStatementCACheckListClass()
            {
                PrintStatementCACheckListClassInstance = new TPrintStatementCACheckList.TPrintStatementCACheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintStatementCACheckList).TypeHandle);
            }
        
            public override string GetFileName()
            {
                // Caption file name for the statement check list, returned as a literal.
                return "ClosingAuditStatementFromBoardCheckList.txt";
            }
        
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Each call allocates a new printout; no instance is kept.
                return new TPrintStatementCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintEvaluationCACheckList : TPrintBaseClosingAuditCheckList
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class TPrintEvaluationCACheckListClass : TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass
        {
            /// <summary>
            /// Class object for the evaluation check-list printout, with the same construction
            /// order as the others.
            /// </summary>
            public TPrintEvaluationCACheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintEvaluationCACheckList).TypeHandle;
                this.FClassParent = TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass.PrintBaseClosingAuditCheckListClassInstance;
            }
        
            static TPrintEvaluationCACheckListClass()
            {
                PrintEvaluationCACheckListClassInstance = new TPrintEvaluationCACheckList.TPrintEvaluationCACheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintEvaluationCACheckList).TypeHandle);
            }
        
            public override string GetFileName()
            {
                // The literal is returned exactly as spelled, so the name a caller receives is
                // this string character for character.
                return "ClosingAuditEvalutaionOfIrregularityCheckList.txt";
            }
        
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Returns a new evaluation check-list printout.
                return new TPrintEvaluationCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

}

namespace MvClosingAuditCheckListUnit
{
    using Borland.Delphi;
    using Borland.Vcl;
    using MvModelUnit;
    using MvRoutineDescriptionUnit;
    using ReportTypesUnit;
    using System;
    using System.Resources;
    using System.Runtime.InteropServices;

    [Borland.Delphi.TUnitName("MvClosingAuditCheckListUnit")]
    public partial class TMvCommunicationCACheckListModel : TMvBaseClosingAuditCheckListModel
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class TMvCommunicationCACheckListModelClass : TMvBaseClosingAuditCheckListModel.nb
        {
            /// <summary>
            /// Class object for the communication model. It mirrors the administration model: same
            /// parent, own type handle.
            /// </summary>
            public TMvCommunicationCACheckListModelClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TMvCommunicationCACheckListModel).TypeHandle;
                this.FClassParent = TMvBaseClosingAuditCheckListModel.nb.bpe;
            }
        
            static TMvCommunicationCACheckListModelClass()
            {
                MvCommunicationCACheckListModelClassInstance = new TMvCommunicationCACheckListModel.TMvCommunicationCACheckListModelClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMvCommunicationCACheckListModel).TypeHandle);
            }
        
            public override string HardCodedFormId()
            {
                // Form id of the communication model, returned as a fixed literal.
                return "communication";
            }
        
            public override object __n44d8890f883820620ec58307(MvNavigationTreeUnit.TMvFormItemMd ItemMd)
            {
                // Builds a communication model for a navigation-tree form item.
                return new TMvCommunicationCACheckListModel(ItemMd);
            }
        
            /// <summary>
            /// Builds a communication model from XML. LoadMode defaults to the enum value 0 and is
            /// forwarded unchanged.
            /// </summary>
            public override object __n566f5a29dca06cb94da5635f(Borland.Vcl.IXMLNode ModelElement, string FileVersion, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue((MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa)0)] MvModelUnit.TMd.__n61fe8b8c67aa6043a72eb7fa LoadMode)
            {
                return new TMvCommunicationCACheckListModel(ModelElement, FileVersion, LoadMode);
            }
        }
    }

}

namespace PrintClosingAuditCheckListUnit
{
    using Borland.Delphi;
    using CyveviaRowFrameUnit;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using ReportTypesUnit;
    using System;
    using System.Resources;
    using System.Runtime.InteropServices;

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintCommunicationCACheckList : TPrintBaseClosingAuditCheckList
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class TPrintCommunicationCACheckListClass : TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass
        {
            /// <summary>
            /// Class object for the communication check-list printout, the printing counterpart of
            /// the communication model above.
            /// </summary>
            public TPrintCommunicationCACheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintCommunicationCACheckList).TypeHandle;
                this.FClassParent = TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass.PrintBaseClosingAuditCheckListClassInstance;
            }
        
            static TPrintCommunicationCACheckListClass()
            {
                PrintCommunicationCACheckListClassInstance = new TPrintCommunicationCACheckList.TPrintCommunicationCACheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintCommunicationCACheckList).TypeHandle);
            }
        
            public override string GetFileName()
            {
                // Caption file name for the communication check list.
                return "ClosingAuditCommunicationCheckList.txt";
            }
        
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintCommunicationCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintRelatedCACheckList : TPrintBaseClosingAuditCheckList
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class TPrintRelatedCACheckListClass : TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass
        {
            /// <summary>
            /// Class object for the related-party check-list printout, built with the shared base
            /// class object as its parent.
            /// </summary>
            public TPrintRelatedCACheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintRelatedCACheckList).TypeHandle;
                this.FClassParent = TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass.PrintBaseClosingAuditCheckListClassInstance;
            }
        
            static TPrintRelatedCACheckListClass()
            {
                PrintRelatedCACheckListClassInstance = new TPrintRelatedCACheckList.TPrintRelatedCACheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintRelatedCACheckList).TypeHandle);
            }
        
            public override string GetFileName()
            {
                // Caption file name for the related-party check list.
                return "ClosingAuditRelatedPartyCheckList.txt";
            }
        
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintRelatedCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintServiceCACheckList : TPrintBaseClosingAuditCheckList
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public partial class TPrintServiceCACheckListClass : TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass
        {
            /// <summary>
            /// Class object for the service-organisation check-list printout, same pattern as the
            /// other check lists.
            /// </summary>
            public TPrintServiceCACheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintServiceCACheckList).TypeHandle;
                this.FClassParent = TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass.PrintBaseClosingAuditCheckListClassInstance;
            }
        
            static TPrintServiceCACheckListClass()
            {
                PrintServiceCACheckListClassInstance = new TPrintServiceCACheckList.TPrintServiceCACheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintServiceCACheckList).TypeHandle);
            }
        
            public override string GetFileName()
            {
                // Caption file name for the service-organisation check list.
                return "ClosingAuditServiceOrganisationCheckList.txt";
            }
        
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return new TPrintServiceCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

    [Borland.Delphi.TUnitName("PrintClosingAuditCheckListUnit")]
    public partial class TPrintGoingCACheckList : TPrintBaseClosingAuditCheckList
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class TPrintGoingCACheckListClass : TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass
        {
            /// <summary>
            /// Class object for the going-concern check-list printout, same pattern as the other
            /// check lists.
            /// </summary>
            public TPrintGoingCACheckListClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintGoingCACheckList).TypeHandle;
                this.FClassParent = TPrintBaseClosingAuditCheckList.TPrintBaseClosingAuditCheckListClass.PrintBaseClosingAuditCheckListClassInstance;
            }
        
            static TPrintGoingCACheckListClass()
            {
                PrintGoingCACheckListClassInstance = new TPrintGoingCACheckList.TPrintGoingCACheckListClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintGoingCACheckList).TypeHandle);
            }
        
            public override string GetFileName()
            {
                // Caption file name for the going-concern check list.
                return "ClosingAuditGoingOnConcernCheckList.txt";
            }
        
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Returns a new going-concern check-list printout.
                return new TPrintGoingCACheckList(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

}

namespace PrintRoutineDescriptionUnit
{
    using Borland.Delphi;
    using Borland.Vcl;
    using CyveviaRowFrameUnit;
    using MvModelUnit;
    using MvNavigationTreeUnit;
    using ReportTypesUnit;
    using System;
    using System.Resources;
    using System.Runtime.InteropServices;

    [Borland.Delphi.TUnitName("PrintRoutineDescriptionUnit")]
    public partial class TPrintRoutineDescriptionHead : AuditPrint.TAuditMvPrintout
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class TPrintRoutineDescriptionHeadClass : AuditPrint.TAuditMvPrintout.gm
        {
            /// <summary>
            /// Class object for the routine-description head printout. Its assignments replace the
            /// values set by the base constructor.
            /// </summary>
            public TPrintRoutineDescriptionHeadClass() : base()
            {
                this.FInstanceTypeHandle = typeof(TPrintRoutineDescriptionHead).TypeHandle;
                // Uses biu as its parent, like the closing-audit head.
                this.FClassParent = AuditPrint.TAuditMvPrintout.gm.biu;
            }
        
            static TPrintRoutineDescriptionHeadClass()
            {
                PrintRoutineDescriptionHeadClassInstance = new TPrintRoutineDescriptionHead.TPrintRoutineDescriptionHeadClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintRoutineDescriptionHead).TypeHandle);
            }
        
            /// <summary>
            /// Prints, in order, the check list and description memo, a bold heading and then each
            /// form's name and memo text from the conclusion-of-tests list, the conclusion memo,
            /// and finally the attachments. Captions 0 to 3 title these parts in that order.
            /// </summary>
            public override void PrintBodyContent(string BasicAddress, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, AuditPrint.TAuditMvPrintout Report)
            {
                // Owned here and freed in the finally block, so an exception while printing does
                // not leave the list allocated.
                Borland.Vcl.TStringList captions = new Borland.Vcl.TStringList();
                try
                {
                    string memoText;
                    // Unlike the closing-audit head, the check list and description memo print
                    // only when the read reports success and at least two captions exist.
                    if (AuditPrint.Units.AuditPrint.FillStringListFromFile(captions, "RoutineDescriptionHead.txt") && captions.Count > 1)
                    {
                        if (captions.Count > 0)
                        {
                            Report.PrintCheckList(captions.get_Strings(0), MvFormItemMd);
                        }
        
                        // The description memo is looked up only inside the success branch, at
                        // BasicAddress plus "/descriptiontext-memo".
                        memoText = ((MvModelUnit.TStrMd)(object)Report.MM.GetModelWithAddress(string.Concat(BasicAddress, "/", "descriptiontext-memo"))).Value;
                        // A non-empty memo is printed under caption 1; the earlier Count > 1 test
                        // already guarantees that caption exists.
                        if (Borland.Delphi.Units.System.CompareStr(memoText, "") != 0)
                        {
                            Report.PrintMemo(captions.get_Strings(1), memoText);
                        }
                    }
        
                    string formName = "";
                    // Fetches the forms' names and memos using blr and the report's
                    // AppStorageUnit. The result may be null, and every later use checks for that.
                    AccountClaimConnectionUnit.IFormMemoList memoList = MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.GetRoutineDescriptionConclusionOfTestsAndObservations(MvRoutineDescriptionUnit.TMvRoutineDescriptionModel.jn.blr, Report.AppStorageUnit, "");
                    // The bold caption-2 heading needs only a list, not any entries; it does not
                    // test FormCount, so an empty list still gets the heading.
                    if (captions.Count > 2 && memoList != null)
                    {
                        Report.TextPrint(captions.get_Strings(2), 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                    }
        
                    // The null test sits in the loop condition, so a null list skips the loop.
                    // Entries run from 0 to FormCount - 1; names come from the indexer and texts
                    // from get_Memos.
                    for (int index = 0; memoList != null && index < memoList.FormCount; index++)
                    {
                        formName = memoList[index];
                        // A custom gap of 6 separates entries but is not printed before the first
                        // one; with three forms the gaps fall before entries 1 and 2.
                        if (index != 0)
                        {
                            Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 6, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                        }
        
                        // The form name is printed in bold at offset 0 and followed by a normal
                        // row break.
                        Report.TextPrint(formName, 0d, AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afBold), ReportTypesUnit.TTabAlignment.taLeft);
                        Report.NewRow(ReportTypesUnit.TRowSpacing.rsNormal);
                        // The memo is printed as long text spanning from offset 0 to the value
                        // GlueToRightMargin returns, in the normal font.
                        Report.LongTextPrint(memoList.get_Memos(index), 0d, Report.GlueToRightMargin(), AuditPrint.Units.AuditPrint.CnvFontAlias(AuditPrint.TAuditFontAlias.afNormal), ReportTypesUnit.TRowSpacing.rsNormal, 0);
                    }
        
                    // A custom gap of 14 is always added after the loop, even when no forms were
                    // listed.
                    Report.NewRow(ReportTypesUnit.TRowSpacing.rsCustom, 14, (CyveviaRowFrameUnit.TCyveviaRowFrame)null);
                    // Reuses memoText for the conclusion memo at BasicAddress plus
                    // "/conclusion-memo". This lookup is outside the success branch, so it runs
                    // even when the file read failed.
                    memoText = ((MvModelUnit.TStrMd)(object)Report.MM.GetModelWithAddress(string.Concat(BasicAddress, "/", "conclusion-memo"))).Value;
                    // Printed only with a fourth caption and a non-empty conclusion; a file with
                    // exactly three captions shows the form list but never the conclusion.
                    if (captions.Count > 3 && Borland.Delphi.Units.System.CompareStr(memoText, "") != 0)
                    {
                        Report.PrintMemo(captions.get_Strings(3), memoText);
                    }
                }
                finally
                {
                    captions.Free();
                }
        
                // Reached only when nothing in the try block threw, after the caption list has
                // been freed.
                Report.PrintAttachmentList(MvFormItemMd);
            }
        
            public override object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                // Returns a new routine-description head printout built from the caller's four
                // arguments.
                return new TPrintRoutineDescriptionHead(ReportName, AppStorageUnit, MvFormItemMd, FormAddress);
            }
        }
    }

}
