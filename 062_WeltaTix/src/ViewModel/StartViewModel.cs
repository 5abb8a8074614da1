using System.Windows;
using System.Windows.Input;
using WeltaTix.Commands;

namespace WeltaTix.ViewModel
{
    /// <summary>
    /// View model of the start page: opening a file of the bureau's catalogue (shown only while the bureau program is
    /// used), opening a recent file, and opening the start page's links.
    /// </summary>
    class StartViewModel : ViewModelBase
    {
        public StartViewModel()
        {
            BureauCatalogueCommand bureauCatalogueCommand = new BureauCatalogueCommand(Properties.Resources.StartView_BureauCatalogue_Button);
            bureauCatalogueCommand.Visibility = tiTigerConnectionUnit.Units.tiTigerConnectionUnit.IsBureauUsed() ? Visibility.Visible : Visibility.Collapsed;
            BureauCatalogueCommand = bureauCatalogueCommand;
            MruFileCommand = new MruFileCommand("");
            StartUrlCommand = new StartUrlCommand("");
        }

        public ICommand BureauCatalogueCommand { get; private set; }

        public ICommand MruFileCommand { get; private set; }

        public ICommand StartUrlCommand { get; private set; }
    }
}
