using Borland.Vcl;
using MvModelUnit;

namespace MvAuditStepModelsUnit
{
    /// <summary>
    /// What could go wrong in a process: its text, whether it applies (on), the assertions it threatens (a comma list of
    /// the post type's assertions) and the controls against it (their ids, a comma list).
    /// </summary>
    [Borland.Delphi.TUnitName("MvAuditStepModelsUnit")]
    public class TWcgwMd : TMd
    {
        public bool IsOn;
        public string Text = "";
        public string AccountClaimRefs = "";
        public readonly TStringList CtrlRefs = new TStringList();

        protected TWcgwMd() : base()
        {
        }

        public TWcgwMd(string Id, string Text, bool IsOn, string AccountClaimRefs, string CtrlRefs) : base(Id)
        {
            this.Text = Text ?? "";
            this.IsOn = IsOn;
            this.AccountClaimRefs = AccountClaimRefs ?? "";
            this.CtrlRefs.CommaText = CtrlRefs ?? "";
        }

        protected internal override void WriteData(IXMLNode Node, TWriteXmlParam Param)
        {
            AppendTextNode(TMd.Meta.Instance, Node, "text", Text);
            AppendTextNode(TMd.Meta.Instance, Node, "on", IsOn ? "1" : "0");
            AppendTextNode(TMd.Meta.Instance, Node, "account-claim-refs", AccountClaimRefs);
            AppendTextNode(TMd.Meta.Instance, Node, "ctrl-refs", CtrlRefs.CommaText);
        }

        protected internal override void ReadData(IXMLNode Node, [System.Runtime.InteropServices.In] string FileVersion)
        {
            Text = TStepMd.NodeText(Node, "text");
            IsOn = TStepMd.NodeText(Node, "on") == "1";
            AccountClaimRefs = TStepMd.NodeText(Node, "account-claim-refs");
            CtrlRefs.CommaText = TStepMd.NodeText(Node, "ctrl-refs");
        }
    }
}
