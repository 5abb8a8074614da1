/*
 * Drives a two-grid window. The left grid lists RcjAmount records from RcjAmountDataAllUsed;
 * selecting one fills the right grid with DbProjectMapView.query_rcj_used results for its code.
 * All view wiring happens in the CombinComplete handler because it goes through Page, which is
 * read from View. A search box added to the bar there sets SearchText and reruns LoadRcj through
 * UISearchCommand. ShowFrom builds the pair and shows it in a non-modal window.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using Prism.Commands;
using System.Collections;
using System.Linq;
using Unity;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Infrastucture.Interface;

namespace Module.JalleRix.Components
{
    public class RcjDestinationPageViewModel : PageViewModel, System.IDisposable
    {
        public string _SearchText;
        public string SearchText { get => _SearchText; set => this.SetProperty(ref _SearchText, value); }

        private IList _RcjItems;
        public IList RcjItems { get => _RcjItems; set => this.SetProperty(ref _RcjItems, value); }

        private IList _DestinationItems;
        public IList DestinationItems { get => _DestinationItems; set => this.SetProperty(ref _DestinationItems, value); }

        /// <summary>
        /// Null whenever View is not a RcjDestinationPage.
        /// </summary>
        public RcjDestinationPage Page { get => this.View as RcjDestinationPage; }

        public DelegateCommand UISearchCommand { get; set; }

        public RcjDestinationPageViewModel(IUnityContainer Container) : base(Container)
        {
            base.CombinComplete += (s, e) =>
              {
                  LoadRcj();
                  this.Page._GridRcj.CurrentItemChanged += (ss, ee) =>
                    {
                        // The current item can be null, for example when a search leaves the left
                        // grid empty.
                        if (this.Page._GridRcj.CurrentItem == null)
                            return;
                        var data = this.Page._GridRcj.CurrentItem as RcjAmount;
                        this.DestinationItems = DbProjectMapView.query_rcj_used(base.dbProject, data.Code)
                                                    .ToList();
                    };

                  var seaechEdit = new BarEditItem()
                  {
                      EditWidth = 300,
                      Alignment = BarItemAlignment.Far,
                      EditSettings = new SearchEditSettings()
                  };
                  this.Page._bar.Items.Add(seaechEdit);
                  // Every edit re-filters immediately.
                  seaechEdit.EditValueChanged += (ss, ee) =>
                  {
                      this.SearchText = seaechEdit.EditValue?.ToString();
                      // UISearchCommand is assigned later in the constructor, but this handler
                      // only runs on user edits, after the constructor has finished.
                      this.UISearchCommand.Execute();
                  };

                  this.Page._GridRcj.View.AllowEditing = false;
                  this.Page._GridDestination.View.AllowEditing = false;
              };

            this.UISearchCommand = new DelegateCommand(() =>
            {
                this.LoadRcj();
            });
        }

        private void LoadRcj()
        {
            // A fresh RcjAmountDataAllUsed is built on each load, so every search reads the data
            // again.
            var data = new RcjAmountDataAllUsed();

            // Matches a substring of Name or Code using the default ordinal, case-sensitive
            // Contains. "C01" matches code "C0102"; null or empty text lists everything.
            if (!string.IsNullOrEmpty(SearchText))
            {
                this.RcjItems = data.Source
                    .Where(m => m.Name.Contains(SearchText) || m.Code.Contains(SearchText)).ToList();
                return;
            }
            this.RcjItems = data.Source.ToList();
        }

        public void Dispose()
        {
        }

        public static void ShowFrom(IUnityContainer Container)
        {
            // Registers the view model and RcjDestinationPage and combines them before the panel
            // is built from vm.View.
            using (var vm = Container.Factor<PageViewModelFactory, RcjDestinationPageViewModel>(a =>
            {
                a.Register<RcjDestinationPageViewModel>();
                a.RegisterView<RcjDestinationPage>();
                a.Combin();
            }))
            {
                EditPanel panel = new EditPanel(vm.View)
                {
                    Caption = "人材机去向",
                };

                panel.CreateRCmd("关闭", (dia) => dia.Close());

                panel.ToForm(800, 1100, System.Windows.ResizeMode.CanResize, System.Windows.WindowStartupLocation.CenterScreen)
                    .Show();
            }
        }
    }
}
