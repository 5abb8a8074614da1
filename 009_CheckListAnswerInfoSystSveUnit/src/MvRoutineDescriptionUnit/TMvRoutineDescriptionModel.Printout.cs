using Borland.Vcl;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace MvRoutineDescriptionUnit
{
    /// <summary>The applications (IT systems) a routine runs in: the routine's grid of them ("application", "effective").</summary>
    [Borland.Delphi.TUnitName("MvRoutineDescriptionUnit")]
    public interface IApplicationProcessList
    {
        TGridMd Grid { get; }
    }

    /// <summary>A post and the sum of its accounts' closing balances of this year.</summary>
    [Borland.Delphi.TUnitName("MvRoutineDescriptionUnit")]
    public class TPostSum
    {
        public readonly string Post;
        public readonly double Sum;

        public TPostSum(string Post, double Sum)
        {
            this.Post = Post;
            this.Sum = Sum;
        }
    }

    public partial class TMvRoutineDescriptionModel
    {
        class TApplicationProcessList : IApplicationProcessList
        {
            readonly TGridMd FGrid;

            public TApplicationProcessList(TGridMd Grid)
            {
                FGrid = Grid;
            }

            public TGridMd Grid
            {
                get { return FGrid; }
            }
        }

        /// <summary>The routine description form of the tree item (nil while it has no data).</summary>
        [Borland.Delphi.TMethod(4u)]
        public static TMvRoutineDescriptionModel GetRoutineDescriptionModel(jn Self, TMvFormItemMd MvFormItemMd)
        {
            return MvFormItemMd.GetAuditFormMd() as TMvRoutineDescriptionModel;
        }

        /// <summary>Whether the routine is the IT process (its form id "IT_PROCESS", described with other headings).</summary>
        public bool IsItProcess()
        {
            return string.Equals(Id, "IT_PROCESS", System.StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The applications of the routine (its grid "application-grid"; no grid when the form has none).</summary>
        public IApplicationProcessList GetApplicationProcessList(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit)
        {
            return new TApplicationProcessList(FindModel(MvRoutineDescriptionViewUnit.TMvRoutineDescriptionFrame.cApplicationGrid, false) as TGridMd);
        }

        /// <summary>The posts the routine is connected to, a comma list (its field "post-connections").</summary>
        public string GetPostsConnectedToProcess()
        {
            TMd Connections = FindModel(MvRoutineDescriptionViewUnit.TMvRoutineDescriptionFrame.cPostConnections, false);
            return Connections != null ? Connections.ValueAsString() : "";
        }

        /// <summary>Adds to List the sum (TPostSum) of each post of the audit programme: its accounts' closing balances of this year.</summary>
        public void FillListWithAllPostSums(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TObjectList List)
        {
            TMd Posts = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AppStorageUnit, 1);
            for (int I = 0; Posts != null && I < Posts.ModelCount(); I++)
            {
                string Post = Posts.GetModel(I).Id;
                ReTypes.TPostAccountTypeSet Types = MvWorkPaperUnit.TMvWorkPaperModel.GetPostAccountType(MvWorkPaperUnit.TMvWorkPaperModel.hz.brn, AppStorageUnit, Post) == ReTypes.TPostAccountType.pacIncome
                    ? ReTypes.TPostAccountTypeSet.pacIncome : ReTypes.TPostAccountTypeSet.pacBalance;
                TMd Grid = AccountRowModelCollectUnit.TAccountRowModelCollect.CreateAccountGridModel(AccountRowModelCollectUnit.TAccountRowModelCollect.ic.brp, AppStorageUnit, Types, Post);
                List.Add(new TPostSum(Post, ((TFloatMd)Grid.GetModelWithAddress("periodendsum-floatedit")).Value));
            }
        }
    }
}
