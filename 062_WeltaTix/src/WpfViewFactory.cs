/*
 * Picks a new view for a model: an import control model gets the import control view, and an audit
 * model whose form address ends with the documentation guide path gets the documentation guide
 * view.
 */
using System;
using AuditMvModelUnit;
using AuditMvViewUnit;
using DataModelTypes;

namespace WeltaTix
{
    public class WpfViewFactory : WpfViewFactoryUnit.TWpfViewFactory.TCreator
    {
        public override bool CreateView(IMEPModel Model, object Options, IMEPView CurrentView, out IMEPView NewView)
        {
            NewView = null;

            if (Model is ImportControlModelUnit.TImportControlModel)
            {
                NewView = new Modules.Imports.Sie.ImportControlCyveviaView();
            }
            // Mvc views
            else if (Model is TAuditMvModel)
            {
                if (((TAuditMvModel)Model).MvFormAddress.EndsWith("/fundamentaldata/documentation-guide"))
                {
                    TAuditMvViewOptions options = (TAuditMvViewOptions)Options;
                    NewView = new Controls.Fundamentaldata.DocumentationGuide.View.DocumentationGuideView();
                }
            }
            // Any other model leaves NewView null and returns false.
            return NewView != null;
        }
    }
}
