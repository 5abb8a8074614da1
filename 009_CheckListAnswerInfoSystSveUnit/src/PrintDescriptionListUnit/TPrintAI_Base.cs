using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using AuditPrint;
using BaseAppStorageUnit;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace PrintDescriptionListUnit
{
    /// <summary>
    /// The printouts of the description list forms (the independence analyses): besides its memos a form holds a list
    /// above them ("top-list-endless") and one below ("bottom-list-endless"), grids of a row an entry. The printout's
    /// text file names each list: its heading at the line the printout gives, then a caption a column.
    /// </summary>
    [Borland.Delphi.TUnitName("PrintDescriptionListUnit")]
    public abstract partial class TPrintAI_Base : TAuditMvPrintout
    {
        public const string cTopList = "top-list-endless";
        public const string cBottomList = "bottom-list-endless";

        public TPrintAI_Base(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        /// <summary>The list above the form's memos, headed by line StartIndex of Strings.</summary>
        public static void PrintTopListEndless(gm Self, string BasicAddress, TStringList Strings, int StartIndex, TAuditMvPrintout Report)
        {
            Report.PrintListEndless(Report.MM.GetModelWithAddress(BasicAddress + "/" + cTopList) as TGridMd, Strings, StartIndex);
        }

        /// <summary>The list below the form's memos, headed by line StartIndex of Strings.</summary>
        public static void PrintBottomListEndless(gm Self, string BasicAddress, TStringList Strings, int StartIndex, TAuditMvPrintout Report)
        {
            Report.PrintListEndless(Report.MM.GetModelWithAddress(BasicAddress + "/" + cBottomList) as TGridMd, Strings, StartIndex);
        }

        /// <summary>The class reference of the description list printouts (an abstract class: it makes no printout).</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class rj : gm
        {
            public static rj btj;

            public rj()
            {
                FInstanceTypeHandle = typeof(TPrintAI_Base).TypeHandle;
                FClassParent = gm.biu;
            }

            static rj()
            {
                btj = new rj();
                RuntimeHelpers.RunClassConstructor(typeof(TPrintAI_Base).TypeHandle);
            }

            public override object __n44d8890f883820620ec58307(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            {
                return null;
            }
        }
    }
}
