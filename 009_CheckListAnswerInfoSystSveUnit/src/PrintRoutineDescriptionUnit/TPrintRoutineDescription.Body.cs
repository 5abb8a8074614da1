using BaseAppStorageUnit;
using MvNavigationTreeUnit;

namespace PrintRoutineDescriptionUnit
{
    // The routine description printout's constructor, its class reference's singleton and the helpers its body calls
    // (no other file holds them).
    public partial class TPrintRoutineDescription
    {
        public TPrintRoutineDescription(string ReportName, TBaseAppStorageUnit AppStorageUnit, TMvFormItemMd MvFormItemMd, string FormAddress)
            : base(ReportName, AppStorageUnit, MvFormItemMd, FormAddress)
        {
        }

        public partial class qr
        {
            public static qr bsr;
        }

        /// <summary>What the body's helpers read: the report and, while the post table prints, the posts' sums.</summary>
        public struct ba
        {
            public AuditPrint.TAuditMvPrintout Report;
            public Borland.Vcl.TObjectList PostGridList;
        }

        /// <summary>The sum of the post's accounts this year, as the list of the posts' sums holds it (0 for a post it lacks).</summary>
        static double GetValueForPost(ref ba l, string Post)
        {
            for (int I = 0; I < l.PostGridList.Count; I++)
            {
                MvRoutineDescriptionUnit.TPostSum Sum = (MvRoutineDescriptionUnit.TPostSum)l.PostGridList.get_Items(I);
                if (Sum.Post == Post)
                    return Sum.Sum;
            }
            return 0;
        }

        /// <summary>Where the post's accounts are: the income statement's rows for an income post, else the balance sheet's.</summary>
        static ReTypes.TPostAccountTypeSet GetAccountRowManager(ref ba l, string Post)
        {
            return MvWorkPaperUnit.TMvWorkPaperModel.GetPostAccountType(MvWorkPaperUnit.TMvWorkPaperModel.hz.brn, l.Report.AppStorageUnit, Post) == ReTypes.TPostAccountType.pacIncome
                ? ReTypes.TPostAccountTypeSet.pacIncome : ReTypes.TPostAccountTypeSet.pacBalance;
        }
    }
}
