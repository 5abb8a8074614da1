/*
 * Drives a modal picker where the user browses a foundation library tree, searches rows, reads
 * details of a focused row and collects chosen rows into ChroseItems. Focusing a tree node fills
 * the middle grid with the rows under that node. Focusing a grid row fills the detail grid and
 * shows Range and Memo of that row's parent. Double-clicks move rows into or out of the chosen
 * list. One window is built once in the static constructor and reused by ShowFrom, which returns
 * the chosen rows paired with the active library.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using Unity;
using Prism.Commands;
using Module.JalleRix.Common;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.FoundAdv;
using AlriVik.Frame.Common;
using System.Windows;
using ZALRIZA.AppBase.Component.FoundAdv;
using System.Data;
using MahApps.Metro.IconPacks;
using AlriVik.Frame.Controls;
using DevExpress.Xpf.Core;
using System.ComponentModel;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.Foundation
{
    public class FoundChroseDialogPageViewModel : PageViewModel, IDisposable
    {
        private DbFoundAdv _DbF;
        private FoundAdvTreeViewModel _VmFoundAdv;
        public String _Range;
        public String _Memo;
        public String _SearchText;
        private IList _FoundItems;
        private IList _FoundDetailItems;
        private ObservableCollection<UFoundationTreeUnionRation> _ChroseItems;
        private UFoundationTreeUnionRation _FocusedRow;

        /// <summary>
        /// Falls back to the project's library until LoadLibrary opens a library chosen in this dialog;
        /// after that, every search and lookup here uses _DbF.
        /// </summary>
        private DbFoundAdv DbF => (_DbF ?? dbProject.DbFoundAdv);


        /// <summary>
        /// Built lazily on first access and kept for the life of this view model.
        /// </summary>
        public FoundAdvTreeViewModel VmFoundAdv => (_VmFoundAdv ?? (_VmFoundAdv = VmUnityFactor.NewFoundAdvTreeViewModel));

        public String Range { get => _Range; set => SetProperty(ref _Range, value); }

        public String Memo { get => _Memo; set => SetProperty(ref _Memo, value); }

        public String SearchText { get => _SearchText; set => SetProperty(ref _SearchText, value); }

        public IList FoundItems { get => _FoundItems; set => SetProperty(ref _FoundItems, value); }

        public IList FoundDetailItems { get => _FoundDetailItems; set => SetProperty(ref _FoundDetailItems, value); }

        /// <summary>
        /// Created empty on first read, so ShowFrom can clear it and the double-click handlers can
        /// add to it without a null check.
        /// </summary>
        public ObservableCollection<UFoundationTreeUnionRation> ChroseItems { get => (_ChroseItems ?? (_ChroseItems = new List<UFoundationTreeUnionRation>().ToObservable())); set => SetProperty(ref _ChroseItems, value); }

        /// <summary>
        /// Deferred: each row is paired with DbF as it is when enumerated, so if the library is
        /// switched after rows are chosen, the newer library is the one passed with them.
        /// </summary>
        public IEnumerable<ZALRIZA.AppBase.Component.FoundAdv.FoundAdvChroseArgs> QueryFoundAdvChroseArgs
            => ChroseItems.Select(m => ZALRIZA.AppBase.Component.FoundAdv.FoundAdvChroseArgs.Create(m, DbF));



        public UFoundationTreeUnionRation FocusedRow { get => _FocusedRow; set => SetProperty(ref _FocusedRow, value); }

        public ZALRIZA.AppBase.Component.FoundAdv.FoundDllManager FoundAdvSource { get; set; }

        public IEnumerable<String> FoundAdvFiles => FoundAdvSource.FoundDllFiles.Select(m => m.Name);

        public FoundChroseDialogPage Page => View as FoundChroseDialogPage;

        public DelegateCommand UISearchCommand { get; set; }

        public FoundChroseDialogPageViewModel(IUnityContainer Container) : base(Container)
        {

            this.FoundAdvSource = Container.Resolve<ZALRIZA.AppBase.Component.FoundAdv.FoundDllManager>();
            this.UISearchCommand = new DelegateCommand(() =>
            {
                if (!string.IsNullOrEmpty(SearchText))
                {
                    // Filters the whole active library, not only the focused branch. A row matches
                    // by Name whatever its type, but by RationCode only when its Type is "Ration".
                    // Example: text "01" returns every row whose name contains "01" plus Ration
                    // rows whose code contains it.
                    FoundItems = DbF.UFoundationTreeUnionRation
                                .Where(m => m.Name.Contains(SearchText) || (m.RationCode.Contains(SearchText) && m.Type == "Ration")).ToList();
                    VmFoundAdv.TreeViewEx.SearchString = SearchText;
                }
                else
                {
                    // Clearing the search refills FoundItems from the focused tree node by
                    // rerunning its handler with null, and lifts the tree filter.
                    VmFoundAdv.CurrentItemChangedCommand.Execute(null);
                    VmFoundAdv.TreeViewEx.SearchString = null;
                }
            });
            CombinComplete += (s, e) =>
            {
                VmFoundAdv.CurrentItemChangedCommand = new DelegateCommand<CurrentItemChangedEventArgs>(o =>
                {
                    if (VmFoundAdv.FocusedRow == null)
                    {
                        return;
                    }
                    var a = VmFoundAdv.FocusedRow;
                    // A Tree row lists its own children; a leaf row is swapped for its parent,
                    // found by matching ID to its PID, so its siblings are listed.
                    if (a.Type == "Tree")
                    {
                        a = VmFoundAdv.FocusedRow;
                    }
                    else
                    {
                        a = DbF.UFoundationTreeUnionRation.Where(m => m.ID == a.PID)
                        .FirstOrDefault();
                    }
                    FoundItems = DbF.QueryTreeRation_ID_PID(a).OrderBy(m => m.ODR).ToList();
                    return;
                });

                Page._GridFoundItems.CurrentItemChanged += (ss, ee) =>
                {

                    var a = Page._GridFoundItems.SelectedItem as UFoundationTreeUnionRation;
                    if (a == null)
                    {
                        return;
                    }
                    // Details are looked up by the row's RationCode and sorted by UDetailCode.
                    FoundDetailItems = DbF.DetailNameUnionToProject(a?.RationCode).OrderBy(m => m.UDetailCode).ToList();
                    // Range and Memo come from the parent row, not the selected one; if no parent
                    // is found, both are set to null.
                    var bData = DbF.UFoundationTreeUnionRation.Where(m => m.ID == a?.PID).FirstOrDefault();
                    Range = bData?.Range;
                    Memo = bData?.Memo;
                };

                Page._GridFoundItems.CurrentDoubleClickCommand = new DelegateCommand(() =>
                 {
                     if (Page._GridFoundItems.SelectedItem == null)
                     {
                         return;
                     }
                     var a = Page._GridFoundItems.SelectedItem as UFoundationTreeUnionRation;
                     // The same row can be added more than once; each double-click appends it
                     // again.
                     ChroseItems.Add(a);
                 });

                Page._GridChrose.CurrentDoubleClickCommand = new DelegateCommand(() =>
                {
                    if (Page._GridChrose.SelectedItem == null)
                    {
                        return;
                    }
                    var a = Page._GridChrose.SelectedItem as UFoundationTreeUnionRation;
                    // Removes one occurrence of the selected row.
                    ChroseItems.Remove(a);
                });


                // The file code passed here must match a FoundDllFiles entry, or First in LoadLibrary
                // throws.
                FoundAdvSource.CurrentFoundAdvFileChanged =
                 new DelegateCommand<String>(fileCode =>
                 {
                     LoadLibrary(fileCode);
                 });


               

                // The search box is added to the page's bar; every change of its value updates
                // SearchText and runs the search at once.
                var searehEdit = new BarEditItem()
                {
                    EditWidth = 300,
                    Alignment = BarItemAlignment.Far,
                    EditSettings = new SearchEditSettings()
                };
                Page._bar.Items.Add(searehEdit);
                searehEdit.EditValueChanged += (ss, ee) =>
                {
                    SearchText = searehEdit.EditValue?.ToString();
                    UISearchCommand.Execute();
                };

                Page._GridFoundItems.View.AllowEditing = false;
                Page._GridChrose.View.AllowEditing = false;
                // The tree's own toolbar, with its library picker, is hidden; library changes
                // reach this dialog through CurrentFoundAdvFileChanged instead.
                VmFoundAdv.ToolBar.Bar.Visibility =  Visibility.Collapsed;

            };
        }

        /// <summary>
        /// Opens the chosen file into _DbF, which from then on overrides the project's library for
        /// DbF, while the project's DbFoundAdv is left unchanged. The tree is reloaded sorted by
        /// ODR and then opened to its top level.
        /// </summary>
        public async void LoadLibrary(string value)
        {
            var a = FoundAdvSource.FoundDllFiles.First(m => m.Code == value);
            _DbF = new DbFoundAdv(a.Path);
            await
               VmFoundAdv.LoadAsync(() =>
               {

                   return DbF.UFoundationTreeUnionRation
                   .OrderBy(m => m.ODR)
                   .ToList();
               }, true);
            VmFoundAdv.TreeViewEx.ExpandToLevel(0);
        }


        private static ThemedWindow _editFrom { get; set; }

     
        /// <summary>
        /// Runs once, on the first use of this type, so the caption and title show the project's
        /// configured library name at that moment. The panel wraps the view of
        /// VmUnity.Instance.GVM, and the buttons and ShowFrom read and clear that object's
        /// ChroseItems.
        /// </summary>
        static FoundChroseDialogPageViewModel()
        {
            var V = new EditPanel(VmUnity.Instance.GVM.View)
            {
                Caption = $"默认定额库:{VmUnity.Instance.GVM.dbProject.PConfig.FoundationDBName}",
            };
            V.CreateRCmd("应用", dia =>
            {
                // Apply closes the window only when at least one row is chosen; otherwise a
                // message is shown and the window stays open.
                useChrose = VmUnity.Instance.GVM.ChroseItems.Count > 0;
                if (!useChrose)
                {
                    Messagebox.MessageShow("您未选择任何数据", MessageBoxImage.Hand);
                    return;
                }
                dia.Close();
            });
            V.CreateRCmd("关闭", dia =>
            {
                useChrose = false;
                dia.Close();
            });
            _editFrom = new ThemedWindow()
            {
                Height = 800,
                Width = 1100,
                ResizeMode = ResizeMode.CanResize,
                WindowStartupLocation = WindowStartupLocation.CenterScreen,
                ShowBackButton = false,
                Title = $"默认定额库:{VmUnity.Instance.GVM.dbProject.PConfig.FoundationDBName}",
                Content = V
            };
            _editFrom.Closing += (s, e) =>
            {
                // Closing is cancelled and the window hidden, so the one static window survives
                // for the next ShowFrom call.
                e.Cancel = true;
                _editFrom.Visibility = Visibility.Hidden;
            };
        }

        public void Dispose()
        {
            VmFoundAdv?.Dispose();
        }

        private static bool useChrose;

        public static bool ShowFrom(IUnityContainer Container, out List<FoundAdvChroseArgs> SelectItems)
        {
            // Reset before showing, so that leaving through Close or the window frame counts as no
            // choice.
            useChrose = false;
            
            VmUnity.Instance.GVM.ChroseItems.Clear();
            _editFrom.ShowDialog();
            SelectItems = VmUnity.Instance.GVM.QueryFoundAdvChroseArgs.ToList();
            // True only when Apply was pressed with a non-empty selection; SelectItems is filled
            // from ChroseItems in either case.
            return (useChrose && SelectItems.Count() > 0);
        }
    }
}
