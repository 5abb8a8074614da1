/*
 * Two printouts for planning forms, each reading memo texts from the model manager and printing
 * them under headings loaded from a text file. The reevaluation printout prints up to three memos
 * and the planning memo printout prints one. Both finish with the form's attachment list, and both
 * overrides call their static method with TAuditMvPrintout.gm.biu, which that method does not use.
 */
using Borland.Delphi;
using Borland.Vcl;
using BaseAppStorageUnit;
using MvNavigationTreeUnit;
using MvModelUnit;
using AuditPrint;

namespace PrintPlanningUnit
{
    [TUnitName("PrintPlanningUnit")]
    public partial class TPrintReevaluationPlanning : TAuditMvPrintout
    {
        public TPrintReevaluationPlanning(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        internal static void PrintBodyContentToReport(TMetaClass Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            var StringList = default(TStringList);
            string Memo = "";
            StringList = new TStringList();
            try
            {
                // The memos print only when ReevaluationPlanning.txt loads. The attachment list
                // after the finally prints either way.
                if (AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, "ReevaluationPlanning.txt"))
                {
                    // Adding "" turns a null Value into "", so the != "" test below also skips
                    // null.
                    Memo = ""+((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "reconsideration-of-overall-risk"))).Value+"";
                    if (StringList.Count > 0 && Memo != "")
                        Report.PrintMemo(StringList.get_Strings(0), Memo);
                    // Headings are matched by index, not by print order. Overall risk uses heading
                    // 0, this accounting-estimates memo heading 2, and the groups memo heading 1.
                    Memo = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "reconsideration-of-acc-est"))).Value;
                    // Each memo needs more heading lines than its own index. For example, with two
                    // lines the overall-risk and groups memos print, and this one is skipped.
                    if (StringList.Count > 2 && !string.IsNullOrEmpty(Memo))
                        Report.PrintMemo(StringList.get_Strings(2), Memo);
                    Memo = ((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "reconsideration-of-groups"))).Value;
                    if (StringList.Count > 1 && !string.IsNullOrEmpty(Memo))
                        Report.PrintMemo(StringList.get_Strings(1), Memo);
                }
            }
            finally
            {
                StringList.Free();
            }

            // Printed even when the heading file failed to load or every memo was empty.
            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(TAuditMvPrintout.gm.biu, BasicAddress, MvFormItemMd, Report);
        }
    }

    [TUnitName("PrintPlanningUnit")]
    public partial class TPrintPlanningMemo : TAuditMvPrintout
    {
        public TPrintPlanningMemo(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress) : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        internal static void PrintBodyContentToReport(TMetaClass Self, string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            var StringList = default(TStringList);
            string Memo = "";
            // The conclusion is read before the list exists, so a failing lookup throws before the
            // try and no list is created.
            Memo = ""+((TStrMd)(Report.MM.GetModelWithAddress(BasicAddress + "/" + "conclusion"))).Value+"";
            StringList = new TStringList();
            try
            {
                // Prints only when PlanningMemo.txt loads, has at least one line, and the
                // conclusion text is not empty.
                if (AuditPrint.Units.AuditPrint.FillStringListFromFile(StringList, "PlanningMemo.txt") )  if (StringList.Count > 0 && Memo != "") Report.PrintMemo(StringList.get_Strings(0), Memo);
            }
            finally
            {
                StringList.Free();
            }

            // Printed whether or not the memo was.
            Report.PrintAttachmentList(MvFormItemMd);
        }

        public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
        {
            PrintBodyContentToReport(TAuditMvPrintout.gm.biu, BasicAddress, MvFormItemMd, Report);
        }
    }
}
