/*
 * Exposes one string sub-model, found at address "helptext-memo", as the bindable HelpText
 * property. Any change reported by Model raises a HelpText notification, so the view rereads the
 * text after edits made elsewhere.
 */
using MvModelUnit;


namespace WeltaTix.Controls.Panels.ViewModel
{
    public class HelpTextPanelVM : WeltaTix.ViewModel.ViewModelBase
    {
        #region Private variables
        private const string cHelptext_memo = "helptext-memo";

        private TStrMd _helpText;
        #endregion

        public HelpTextPanelVM(Model.TMdBase modelBase)
        {
            ModelBase = modelBase;
            _helpText = (TStrMd)Model.GetModelWithAddress(cHelptext_memo);

            Model.OnChanged += ModelOnChanged;
        }

        /// <summary>
        /// Ignores which sub-model changed and re-raises HelpText for every change.
        /// </summary>
        private void ModelOnChanged(TMd md)
        {
            NotifyPropertyChanged("HelpText");
        }

        #region Properties
        public string HelpText
        {
            // Reads and writes the sub-model directly, so the value lives in the model rather than
            // in this view model.
            get { return _helpText.Value; }
            set
            {
                _helpText.Value = value;
                NotifyPropertyChanged("HelpText");
            }
        }

        #endregion
    }
}
