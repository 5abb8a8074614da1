using AuditPrint;
using BaseAppStorageUnit;
using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace PrintClosingAuditCheckListUnit
{
    /// <summary>
    /// The closing audit checklists' printouts (no other file holds the base's body): each names the text file of its
    /// captions (GetFileName); a checklist prints as the closing audit head does: its checklist under caption 0, its
    /// description under caption 1, its attachments.
    /// </summary>
    public partial class TPrintBaseClosingAuditCheckList
    {
        public TPrintBaseClosingAuditCheckList(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class TPrintBaseClosingAuditCheckListClass
        {
            public static TPrintBaseClosingAuditCheckListClass PrintBaseClosingAuditCheckListClassInstance;

            public override void PrintBodyContent(string BasicAddress, TMvFormItemMd MvFormItemMd, TAuditMvPrintout Report)
            {
                TStringList Captions = new TStringList();
                try
                {
                    AuditPrint.Units.AuditPrint.FillStringListFromFile(Captions, GetFileName());
                    if (Captions.Count > 0)
                        Report.PrintCheckList(Captions.get_Strings(0), MvFormItemMd);
                    TStrMd Memo = Report.MM.GetModelWithAddress(BasicAddress + "/" + "descriptiontext-memo") as TStrMd;
                    if (Captions.Count > 1 && Memo != null && !string.IsNullOrEmpty(Memo.Value))
                        Report.PrintMemo(Captions.get_Strings(1), Memo.Value);
                }
                finally
                {
                    Captions.Free();
                }
                Report.PrintAttachmentList(MvFormItemMd);
            }
        }
    }
}
