using System.Collections.Generic;
using Borland.Vcl;
using MvModelUnit;

namespace PostConnectionsFormUnit
{
    /// <summary>
    /// The dialog that connects a risk to posts of the document's audit programme (the current year's): a check box a post,
    /// shown with its code and name; the connections are the checked posts' ids, ", " between them.
    /// </summary>
    [Borland.Delphi.TUnitName("PostConnectionsFormUnit")]
    public class TPostConnectionsForm : TForm
    {
        public TCheckListBox PostsCheckListBox;
        public TButton OkButton;
        public TButton AuditStepsButton;
        public TButton CancelButton;

        readonly List<string> FPosts = new List<string>();

        public TPostConnectionsForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Shows the posts with those of Values checked; true, with Values the checked posts, when the user confirms, or goes
        /// on to the audit steps (GoToAuditStepFlow then true).
        /// </summary>
        public static bool ShowPostConnections(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, ref string Values, ref bool GoToAuditStepFlow)
        {
            TPostConnectionsForm Form = new TPostConnectionsForm((System.ComponentModel.Component)null);
            try
            {
                List<string> Checked = new List<string>();
                foreach (string Post in (Values ?? "").Split(','))
                    if (Post.Trim() != "")
                        Checked.Add(Post.Trim());
                TMd Posts = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(AuditStorageUnit, 1);
                for (int I = 0; Posts != null && I < Posts.ModelCount(); I++)
                {
                    string Post = Posts.GetModel(I).Id;
                    Form.FPosts.Add(Post);
                    Form.PostsCheckListBox.Items.Add(CompDataUnit.TAccountConnections.GetVisualPostAndName(AuditStorageUnit, Post));
                    Form.PostsCheckListBox.set_Checked(I, Checked.Contains(Post));
                }
                TModalResult Result = Form.ShowModal();
                if (Result != TModalResult.mrOk && Result != TModalResult.mrYes)
                    return false;
                List<string> Connections = new List<string>();
                for (int I = 0; I < Form.FPosts.Count; I++)
                    if (Form.PostsCheckListBox.get_Checked(I))
                        Connections.Add(Form.FPosts[I]);
                Values = string.Join(", ", Connections.ToArray());
                GoToAuditStepFlow = Result == TModalResult.mrYes;
                return true;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
