namespace AuditDelphiContentViewFrameUnit
{
    /// <summary>
    /// The frame the audit program's Delphi views are shown in, in the main window's view of the open document: its view
    /// manager (CYVEVIAViewManager) makes each model's view, which is embedded in the frame.
    /// </summary>
    public partial class TAuditDelphiContentViewFrame
    {
        public ValsaRen.TMEPViewManager CYVEVIAViewManager;

        public TAuditDelphiContentViewFrame(System.ComponentModel.Component AOwner) : base(AOwner)
        {
            CYVEVIAViewManager = new ValsaRen.TMEPViewManager(this);
        }
    }
}
