/*
 * Declares six abstract report classes on one inheritance chain rooted in
 * AuditPrint.TAuditMvPrintout, each with a nested meta-class that describes it at run time. Each
 * nested class's static constructor builds one instance of itself and stores it in a static field,
 * then forces the outer class's static constructor to run. Each instance constructor records the
 * outer type's handle and a parent meta-object. TPrintBaseAssessment.xa links to
 * AuditPrint.TAuditMvPrintout.fe.bkp, and the five other meta-classes link to
 * TPrintBaseAssessment.xa.ccd. All six factory overrides here return null, so none of these
 * classes produces a printout through them.
 */
using System;
using BaseAppStorageUnit;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using DataComparerUnit;
using CyveviaDevexGridLayoutUnit;
using CyveviaFrameUnit;
using CyveviaGridUnit;
using CyveviaLocalizationUnit;
using CyveviaRowFrameUnit;
using CyveviaUnit;
using MvModelUnit;
using MvNavigationTreeUnit;
using MvUtilsUnit;
using ReportTypesUnit;
namespace PrintAssessmentUnit
{
    [TUnitName("PrintAssessmentUnit")]
    public abstract class TPrintAssessM : TPrintBaseAssessment
    {
        /// <summary>
        /// Meta-class for TPrintAssessM. It derives from TPrintBaseAssessment.xa, which mirrors the
        /// outer class deriving from TPrintBaseAssessment.
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class wz : TPrintBaseAssessment.xa
        {
            /// <summary>
            /// Shared instance of this meta-class, filled once by the static constructor below.
            /// </summary>
            static public new wz ccc;
            static wz ()
            {
                ccc = new PrintAssessmentUnit.TPrintAssessM.wz();
                // Makes sure TPrintAssessM's own static initialisation, if it has any, has run
                // once the singleton exists.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAssessM).TypeHandle);
            }
            public wz ()
            {
                // Ties this meta-object to TPrintAssessM, not to the nested class itself.
                FInstanceTypeHandle = typeof(TPrintAssessM).TypeHandle;
                // Reading TPrintBaseAssessment.xa.ccd runs xa's static constructor if it has not
                // run yet. The parent link therefore points at that singleton.
                FClassParent = TPrintBaseAssessment.xa.ccd;
            }
            /// <summary>
            /// Factory hook that receives the report name, storage unit, form item and form
            /// address. It returns null because TPrintAssessM is abstract and cannot be
            /// instantiated.
            /// </summary>
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return null;
            }
        }

    }
    /// <summary>
    /// Common abstract base for the other five report classes in this file, each of which derives
    /// from it.
    /// </summary>
    [TUnitName("PrintAssessmentUnit")]
    public abstract class TPrintBaseAssessment : AuditPrint.TAuditMvPrintout
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class xa : AuditPrint.TAuditMvPrintout.fe
        {
            /// <summary>
            /// Singleton that the five derived meta-classes use as their parent link.
            /// </summary>
            static public new xa ccd;
            static xa ()
            {
                // Building the instance reads AuditPrint.TAuditMvPrintout.fe.bkp in the
                // constructor, so the base meta-class is set up before this singleton is stored.
                ccd = new PrintAssessmentUnit.TPrintBaseAssessment.xa();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintBaseAssessment).TypeHandle);
            }
            public xa ()
            {
                FInstanceTypeHandle = typeof(TPrintBaseAssessment).TypeHandle;
                // The parent here is the printout base's singleton, one level above the link that
                // the derived meta-classes use.
                FClassParent = AuditPrint.TAuditMvPrintout.fe.bkp;
            }
            /// <summary>
            /// Also returns null, so this hook creates no instance of the abstract base.
            /// </summary>
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return null;
            }
        }

    }
    /// <summary>
    /// Abstract report class with the same meta-class wiring as TPrintAssessM. Only the type handle
    /// and the name of the static field differ.
    /// </summary>
    [TUnitName("PrintAssessmentUnit")]
    public abstract class TPrintAccountingNote : TPrintBaseAssessment
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class xb : TPrintBaseAssessment.xa
        {
            static public new xb cce;
            static xb ()
            {
                cce = new PrintAssessmentUnit.TPrintAccountingNote.xb();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintAccountingNote).TypeHandle);
            }
            public xb ()
            {
                FInstanceTypeHandle = typeof(TPrintAccountingNote).TypeHandle;
                FClassParent = TPrintBaseAssessment.xa.ccd;
            }
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return null;
            }
        }

    }
    /// <summary>
    /// Same pattern: the nested xc records TPrintNote's handle and links to the base meta-object.
    /// </summary>
    [TUnitName("PrintAssessmentUnit")]
    public abstract class TPrintNote : TPrintBaseAssessment
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class xc : TPrintBaseAssessment.xa
        {
            static public new xc ccf;
            static xc ()
            {
                ccf = new PrintAssessmentUnit.TPrintNote.xc();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintNote).TypeHandle);
            }
            public xc ()
            {
                FInstanceTypeHandle = typeof(TPrintNote).TypeHandle;
                FClassParent = TPrintBaseAssessment.xa.ccd;
            }
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return null;
            }
        }

    }
    /// <summary>
    /// Same pattern: the nested xd records TPrintCashFlow's handle and links to the base
    /// meta-object.
    /// </summary>
    [TUnitName("PrintAssessmentUnit")]
    public abstract class TPrintCashFlow : TPrintBaseAssessment
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class xd : TPrintBaseAssessment.xa
        {
            static public new xd ccg;
            static xd ()
            {
                ccg = new PrintAssessmentUnit.TPrintCashFlow.xd();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintCashFlow).TypeHandle);
            }
            public xd ()
            {
                FInstanceTypeHandle = typeof(TPrintCashFlow).TypeHandle;
                FClassParent = TPrintBaseAssessment.xa.ccd;
            }
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return null;
            }
        }

    }
    /// <summary>
    /// Same pattern: the nested xe records TPrintKoncern's handle, and its factory returns null
    /// like the others.
    /// </summary>
    [TUnitName("PrintAssessmentUnit")]
    public abstract class TPrintKoncern : TPrintBaseAssessment
    {
        [System.Runtime.InteropServices.ComVisible(false)]
        [CLSCompliant(false)]
        public new class xe : TPrintBaseAssessment.xa
        {
            static public new xe cch;
            static xe ()
            {
                cch = new PrintAssessmentUnit.TPrintKoncern.xe();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPrintKoncern).TypeHandle);
            }
            public xe ()
            {
                FInstanceTypeHandle = typeof(TPrintKoncern).TypeHandle;
                FClassParent = TPrintBaseAssessment.xa.ccd;
            }
            override public object __n44d8890f883820620ec58307(string ReportName, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, MvNavigationTreeUnit.TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return null;
            }
        }

    }
}
