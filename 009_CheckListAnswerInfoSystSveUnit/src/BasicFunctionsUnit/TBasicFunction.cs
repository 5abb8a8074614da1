using CYVEVIAMessagesUnit;
using MvModelUnit;
using MvNavigationTreeUnit;

namespace BasicFunctionsUnit
{
    /// <summary>The open document's work pages: the work papers of its navigation tree, one a post of its audit programme.</summary>
    [Borland.Delphi.TUnitName("BasicFunctionsUnit")]
    public class TBasicFunction
    {
        /// <summary>
        /// Brings the work papers of the open document's navigation tree in line with its current year's audit programme:
        /// a work paper is enabled while the programme holds its post and disabled when it does not. AAsk: the user is asked
        /// first; AShowResult: the user is told how many work papers changed. Answers that number (0 without a document).
        /// </summary>
        public static int UpdateWorkPages(bool AAsk, bool AShowResult)
        {
            AuditAppUnit.TAuditApp App = AuditAppUnit.Units.AuditAppUnit.AuditApp;
            AuditStorageUnit.TAuditStorageUnit Document = App != null ? App.ActiveStorageUnit : null;
            if (Document == null || Document.GetTreeModel(false) == null)
                return 0;
            if (AAsk && TMEPMessages.AskMsg(0, "Update the work pages after the audit programme?") != TAskMsgResult.amrYes)
                return 0;
            TMd Posts = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(Document, 1);
            int Changed = Update(Document.GetTreeModel(false), Posts);
            if (Changed > 0)
                Document.AnythingChanged = true;
            if (AShowResult)
                TMEPMessages.ErrMsg(TErrMsgKind.emsgInfo, 0, Changed + " work pages updated.");
            return Changed;
        }

        /// <summary>
        /// The post as the Norwegian chart's company unit names it (the work paper's special-risk lookup asks for it in a
        /// Norwegian document). No file shows another form of a post than its id, so the id is the answer; AReverse, the
        /// way back, is the same.
        /// </summary>
        public static string ConvertPostToCU(string APost, bool AReverse)
        {
            return APost;
        }

        static int Update(TMd Item, TMd Posts)
        {
            int Changed = 0;
            TWorkpaperItemMd WorkPaper = Item as TWorkpaperItemMd;
            if (WorkPaper != null)
            {
                bool Enabled = Posts != null && Posts.FindModel(WorkPaper.Post, false) != null;
                if (WorkPaper.FEnabled != Enabled)
                {
                    WorkPaper.FEnabled = Enabled;
                    Changed++;
                }
            }
            for (int I = 0; I < Item.ModelCount(); I++)
                Changed += Update(Item.GetModel(I), Posts);
            return Changed;
        }
    }
}
