using System.Collections.Generic;
using Borland.Vcl;
using MvAuditStepModelsUnit;
using MvModelUnit;

namespace AccountClaimConnectionFormUnit
{
    /// <summary>
    /// The dialog that connects a risk to assertions (account claims) of a post of the document's audit programme (the
    /// current year's): a check box an assertion of the post. A connection is kept as "post.assertion=assertion" (its name
    /// the post and the assertion's post type item, its short value the item), so the connections to other posts in the
    /// same text stay as they are.
    /// </summary>
    [Borland.Delphi.TUnitName("AccountClaimConnectionFormUnit")]
    public class TAccountClaimConnectionsForm : TForm
    {
        public TCheckListBox ClaimsCheckListBox;
        public TButton OkButton;
        public TButton CancelButton;

        public TAccountClaimConnectionsForm(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }

        /// <summary>
        /// Shows the assertions of Post with those in Claims checked; true, with Claims holding the checked ones (and the
        /// connections to other posts it held), when the user confirms.
        /// </summary>
        public static bool ShowAccountClaimConnections(AuditStorageUnit.TAuditStorageUnit AuditStorageUnit, ref string Claims, string Post)
        {
            TAccountClaimConnectionsForm Form = new TAccountClaimConnectionsForm((System.ComponentModel.Component)null);
            try
            {
                TStringList Connections = new TStringList();
                Connections.CommaText = Claims ?? "";
                TMd Posts = TAuditStepHandler.FindAuditPostList(AuditStorageUnit, 1);
                TPostMd PostMd = Posts == null ? null : Posts.FindModel(Post, false) as TPostMd;
                List<string> Refs = new List<string>();
                for (int I = 0; PostMd != null && I < PostMd.AccountClaimList.Count; I++)
                {
                    string Ref = PostMd.AccountClaimList[I].PostTypeItemRef;
                    Refs.Add(Ref);
                    Form.ClaimsCheckListBox.Items.Add(Ref);
                    Form.ClaimsCheckListBox.set_Checked(I, Connections.IndexOf(Post + "." + Ref + "=" + Ref) >= 0);
                }
                if (Form.ShowModal() != TModalResult.mrOk)
                    return false;
                for (int I = Connections.Count - 1; I >= 0; I--)
                    if (Connections.get_Strings(I).StartsWith(Post + "."))
                        Connections.Delete(I);
                for (int I = 0; I < Refs.Count; I++)
                    if (Form.ClaimsCheckListBox.get_Checked(I))
                        Connections.Add(Post + "." + Refs[I] + "=" + Refs[I]);
                Claims = Connections.CommaText;
                return true;
            }
            finally
            {
                Form.Free();
            }
        }
    }
}
