namespace AuditDelphiContentViewFrameUnit
{
    /// <summary>The frame the audit program's Delphi views are shown in, in the main window's view of the open document.</summary>
    public partial class TAuditDelphiContentViewFrame
    {
        public TAuditDelphiContentViewFrame(System.ComponentModel.Component AOwner) : base(AOwner)
        {
        }
    }
}
