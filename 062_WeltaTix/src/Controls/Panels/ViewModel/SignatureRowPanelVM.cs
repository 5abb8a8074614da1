/*
 * Builds three signature panels (created by, approved by audit, and approved by client) over the
 * same model. Each panel reads and writes its own address prefix. Only the first signs without
 * validation and starts with CheckStateEnum.None, while the other two validate on signing and
 * start Checked.
 */
using WeltaTix.View.Icons;

namespace WeltaTix.Controls.Panels.ViewModel
{
    public class SignatureRowPanelVM : WeltaTix.ViewModel.ViewModelBase
    {
        #region Constructors

        public SignatureRowPanelVM(Model.TMdBase modelBase)
        {
            ModelBase = modelBase;

            ApprovedByVM = new SignaturePanelVM(ModelBase, WeltaTix.Properties.Resources.SignatureRowPanelView_CreatedBy,
                "approved-by-sign", "approved-by-date", "approved-by-position", CheckStateEnum.None, false);

            ApprovedByAuditVM = new SignaturePanelVM(ModelBase, WeltaTix.Properties.Resources.SignatureRowPanelView_ApprovedBy,
                "approved-by-audit-sign", "approved-by-audit-date", "approved-by-audit-position", CheckStateEnum.Checked, true);

            // The client panel has an empty caption, while the other two take their captions from
            // resources.
            ApprovedByClientVM = new SignaturePanelVM(ModelBase, "",
                "approved-by-client-sign", "approved-by-client-date", "approved-by-client-position", CheckStateEnum.Checked, true);

        }

        #endregion

        #region Properties

        public SignaturePanelVM ApprovedByVM { get; set; }
        public SignaturePanelVM ApprovedByAuditVM { get; set; }
        public SignaturePanelVM ApprovedByClientVM { get; set; }

        #endregion
    }
}
