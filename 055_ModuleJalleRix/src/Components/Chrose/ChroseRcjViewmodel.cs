/*
 * Lets the user pick labour, material, machine, fee, intermediate unit price and concrete rows
 * from several tabbed grids and collects them into the ChroseData list. The View setter must run
 * first, because it captures the document group that InitGrid and DataToRight both use. InitGrid
 * then builds one page per requested MMMSA flag and hooks double-click on each grid to
 * DataToRight. DataToRight turns the selected rows into ChroseData entries, skipping codes already
 * chosen and converting prices by LimitMode. UseChroseMachineAssort later reloads chosen machine
 * and concrete rows from the project cache.
 */
using ZALRIZA.AppBase.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ZALRIZA.AppBase.Common.Core;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using Module.JalleRix.Components.Material;
using ZALRIZA.AppBase.Model.WandH;
using Module.JalleRix.Components.Machine;
using Module.JalleRix.Common;
using AlriVik.Frame.Controls;
using DevExpress.Xpf.Grid;
using Module.JalleRix.Components.Assort;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.DbCore;
using System.Windows;
using static ZALRIZA.AppBase.DbCore.LimitPriceConvert;
using ZALRIZA.AppBase.FrameCore;
using Prism.Mvvm;

namespace Module.JalleRix.Components.Chrose
{
    /// <summary>
    /// View model behind the ChroseRcj view; it owns the frames it creates and disposes them in
    /// Dispose.
    /// </summary>
    public class ChroseRcjViewmodel : BindableBase, IDisposable
    {
        /// <summary>
        /// Created only when the Assort flag is requested; its row double-clicks arrive through tj
        /// rather than DataToRight.
        /// </summary>
        private AssortFoundPageViewModel AssortFoundPageViewModel;
        private ChroseRcj _ChroseRcj;
        /// <summary>
        /// Taken from the view in the View setter; DataToRight reads its selected page to tell
        /// which grid the double-click belongs to.
        /// </summary>
        private DevExpress.Xpf.Docking.DocumentGroup DocumentGroup;

        /// <summary>
        /// Pages built by InitGrid and InitAssortFound, added in the order the flags are processed.
        /// </summary>
        public ObservableCollection<FrameworkElement> PageSource { get; set; }
                   = new ObservableCollection<FrameworkElement>();

        /// <summary>
        /// Rows chosen so far; DataToRight and tj check Code against this list to avoid adding the
        /// same item twice.
        /// </summary>
        public ObservableCollection<ChroseData> ChroseData { get; set; } 
                  = new ObservableCollection<ChroseData>();
        /// <summary> 人材机综合单价 </summary>
        public ChroseRcjViewmodel()
        {
        }
        /// <summary> 机械 </summary>
        public GridDataCore<RcjMachine> RcjMachineData { get; private set; }
        /// <summary> 材料 </summary>
        public MaterialFrameGrid MaterialFrame { get; private set; }
        /// <summary> 人工</summary>
        public FrameViewCore RcjManual { get; private set; }
        /// <summary> 费用</summary>
        public FrameViewCore RcjBasePrice { get; private set; }
        /// <summary> 机械mvvm </summary>
        public MachineGridFrame VmMachine { get; private set; }
        /// <summary> 混凝土</summary>
        public FrameViewCore ProjAssort { get; private set; }
        /// <summary> 中间单价</summary>
        public FrameViewCore ProjSemi { get; private set; }
        /// <summary> 是否能多选 </summary>
        public bool CanMultipleChose { get; set; }
        /// <summary> 是否单位转换 </summary>
        public bool ConvertUnitPrice { get; set; }
        /// <summary> 是否合计机械台班费 </summary>
        public bool ChangePriceToMachine { get; set; }
        /// <summary> 限价转综合单价或者相反 </summary>
        public bool ExchangeLimitAndPrice { get; set; }

        /// <summary>
        /// Mode passed to every LimitPriceConvert.ConvertLimit call: Found when
        /// ExchangeLimitAndPrice is set, otherwise Machine.
        /// </summary>
        private LimitMode LimitMode
        {
            get
            {
                return ExchangeLimitAndPrice ? LimitMode.Found : LimitMode.Machine;
            }
        }

        /// <summary>
        /// Setting the view captures its DocumentGroup and wires removal on the chosen grid, so it
        /// has to be assigned before InitGrid or DataToRight is called.
        /// </summary>
        public ChroseRcj View
        {
            get
            {
                return _ChroseRcj;
            }

            set
            {
                _ChroseRcj = value;
                DocumentGroup = _ChroseRcj.DocumentGroup;

                var g = (_ChroseRcj.ChroseGrid.View as TableView);
                // Double-clicking a row in the chosen list removes the currently selected row;
                // with nothing selected, Remove receives null and the list stays unchanged.
                g.RowDoubleClick += (s, e) =>
                {
                    ChroseData.Remove(_ChroseRcj.ChroseGrid.SelectedItem as ChroseData);
                };
            }
        }

        /// <summary>
        /// Shared double-click handler for every page grid; the sender must be a TableViewEx, or
        /// the cast yields null and reading Grid throws.
        /// </summary>
        private void ChroseRcj_RowDoubleClick(object sender, RowDoubleClickEventArgs e)
        {
            var grid = (sender as TableViewEx).Grid;
            DataToRight(grid);
        }

        /// <summary>
        /// Builds one page for each MMMSA flag set in mMMSA, so a combined mask such as Manual |
        /// Material yields both pages; a null filter is replaced by an empty FilterData.
        /// </summary>
        public void InitGrid(MMMSA mMMSA,PageParama.FilterData flter)
        {
            // Brackets the group in an init block before pages are added.
            DocumentGroup.BeginInit();
            DocumentGroup.EndInit();
            // Walks every enum name in the order Enum.GetNames returns them, which sets the order
            // of the pages.
            var values = Enum.GetNames(typeof(MMMSA));

            for (int i = 0; i < values.Length; i++)
            {
                var item = (MMMSA)Enum.Parse(typeof(MMMSA), values[i]);
                // When flter is given, every page shares that same filter object.
                PageParama.FilterData filterData = flter == null ? new PageParama.FilterData() : flter;
                // Masking with the current item gives that item back only when its flag is in
                // mMMSA; otherwise the masked value matches no case and the item is skipped.
                switch (mMMSA & item)
                {
                    case MMMSA.Manual:
                        RcjManual = VmUnity.Instance.NewRcjManualFrame;
                        InitGrid(new PageParama()
                        {
                            Caption = "人工",
                            Frame = RcjManual,
                            Filter = filterData
                        });
                        break;
                    case MMMSA.Material:
                        MaterialFrame = VmUnity.Instance.NewRcjMaterialFrame as MaterialFrameGrid;
                        MaterialFrame.BarStyle();
                        InitGrid(new PageParama()
                        {
                            Caption = "材料",
                            Frame = MaterialFrame,
                            Filter = filterData
                        });
                        break;
                    case MMMSA.Machine:
                        // The grid data name gets the current time appended, so each call produces
                        // a differently named data core.
                        RcjMachineData = new GridDataCore<RcjMachine>("机械选择" + DateTime.Now.ToString(), false);
                        VmMachine = new MachineGridFrame(RcjMachineData);
                        VmMachine.
                            UseComponent(new ToolBarMachine(ModelFactory.StaticContainer),
                            ModelFactory.StaticContainer);
                        // Has to run after VmMachine is created, because CreateChroseMachine loads
                        // through VmMachine.DataSource and RcjMachineData.
                        CreateChroseMachine("");
                        InitGrid(new PageParama()
                        {
                            Caption = "机械(含定额)",
                            Frame = VmMachine,
                            Filter = filterData
                        });
                        break;
                    case MMMSA.RcjBasePrice:
                        RcjBasePrice = VmUnity.Instance.NewRcjBasePriceFrame;
                        InitGrid(new PageParama()
                        {
                            Caption = "费用",
                            Frame = RcjBasePrice,
                            Filter = filterData
                        });
                        break;
                    case MMMSA.Semi:
                        ProjSemi = new Semi.SemiUnivalentFrame(VmUnity.Instance.SemiUnivalentData)
                           .UseComponent(new Semi.ToolBarSemiUnivalent(ModelFactory.StaticContainer),
                            new GridCRUD(), ModelFactory.StaticContainer);
                        InitGrid(new PageParama()
                        {
                            Caption = "中间单价",
                            Frame = ProjSemi,
                            Filter = filterData
                        });
                        break;
                    case MMMSA.Assort:
                        ProjAssort = new ProjAssortGridFrame(VmUnity.Instance.ProjAssortDataCore)
                            .UseComponent(new ToolBarAssort(ModelFactory.StaticContainer),
                            new ProjAssortCRUD(),
                            ModelFactory.StaticContainer) as Assort.ProjAssortGridFrame;
                        // Concrete gets two pages: the editable grid and a page backed by this
                        // view model, which uses its own double-click event.
                        AssortFoundPageViewModel = VmUnityFactor.NewAssortFoundPageViewModel;
                        InitGrid(new PageParama()
                        {
                            Caption = "混凝土",
                            Frame = ProjAssort,
                            Filter = filterData
                        });
                        InitAssortFound(new PageParama()
                        {
                            Caption = "混凝土(定额)",
                            Vm = AssortFoundPageViewModel,
                            Filter = filterData
                        });
                        break;
                }
            }
        }
        /// <summary>
        /// Applies the page filter to the frame's grid, hooks double-click to DataToRight and wraps
        /// the frame in a non-closable panel.
        /// </summary>
        void InitGrid(PageParama param)
        {
            var g = param.Frame.GridControl;
            var view = (g.View as TableViewEx);
            // The filter expression always replaces any FilterString already on the grid.
            g.FilterString = param.Filter.ExpressionStr;
            // Rows whose IDs are in NotInIds are left out of the grid, so items that are already
            // in use cannot be picked again.
            if (param.Filter.NotInIds.Count() > 0)
            {
                g.ExpressionSomethingIn("not ID  in", param.Filter.NotInIds);
            }
            // The search panel is always shown; the search text is applied only when one is given.
            g.View.ShowSearchPanel(true);
            if (!string.IsNullOrEmpty(param.Filter.SerachStr))
            {
                g.View.SearchString = param.Filter.SerachStr;
            }
            view.RowDoubleClick += ChroseRcj_RowDoubleClick;
            // DataContext is the frame itself, which is what DataToRight later pattern-matches on
            // to know which table the selection came from.
            var panel = new DocumentIdentPanel()
            {
                ShowCloseButton = false,
                Identity = param.Caption,
                Caption = param.Caption,
                Content = param.Frame.Content,
                DataContext = param.Frame
            };
            PageSource.Add(panel);
        }

        /// <summary>
        /// Adds the concrete quota page; its rows come in through the view model's RowDoubleClick,
        /// which is routed to tj.
        /// </summary>
        void InitAssortFound(PageParama dyObj)
        {


            (dyObj.Vm as Module.JalleRix.Components.Assort.AssortFoundPageViewModel).RowDoubleClick += tj;
            // DataContext here is the PageParama rather than a grid view model, so DataToRight
            // matches none of its cases for this page.
            var panel = new DocumentIdentPanel()
            {
                ShowCloseButton = false,
                Identity = dyObj.Caption,
                Caption = dyObj.Caption,
                Content = dyObj.Vm.View,
                DataContext = dyObj
            };
            PageSource.Add(panel);
        }

        /// <summary>
        /// In single-choice mode the list is cleared first, so it holds at most one entry; for
        /// example, picking A and then B leaves only B.
        /// </summary>
        private void ChroseDataAdd(ChroseData data)
        {
            if (!CanMultipleChose)
            {
                ChroseData.Clear();
            }
            ChroseData.Add(data);
        }

        /// <summary>
        /// Fills the machine grid with the project's cached machines, followed by base machines
        /// whose IDs are not already in the project; project rows win on duplicate IDs.
        /// </summary>
        public void CreateChroseMachine(string Filter)
        {
            var pb_rcj_machines = ProjectBase.Instance.DbProject.dbCache.Items<RcjMachine>().ToList();
            var pb_machine_codes = pb_rcj_machines
                                    .Select(m => m.ID)
                                   .ToArray();
            // Example: project IDs {A, B} and base IDs {B, C} give the buffer A, B (project copy),
            // C.
            var diff_rcj_machines = ProjectBase.Instance.DbProject.
                DbFoundAdv.RcjMachine
                .Where(m => !pb_machine_codes.Contains(m.ID))
                .ToList();

            // The grid refresh is held back until the buffer is loaded, so it refreshes once
            // instead of once per row.
            using (VmMachine.DataSource.DeferRefresh())
            {
                RcjMachineData.LoadBuffer(pb_rcj_machines.Concat(diff_rcj_machines));
            }
        }
        #region 选中到右侧
        /// <summary>
        /// Adds the selected rows of the active page to ChroseData; the grid argument is not read,
        /// and the page is found from the document group's selection.
        /// </summary>
        public void DataToRight(GridControl sg)
        {
            decimal Price = default(decimal), LimitPrice = default(decimal);
            // The selected item is cast to LayoutGroup; if nothing is selected, reading
            // DataContext throws.
            var page = DocumentGroup.SelectedItem;
            var context = (page as DevExpress.Xpf.Docking.LayoutGroup).DataContext;
            // The switch picks the table type and price handling from the frame's generic row
            // type; contexts that match no case add nothing.
            switch (context)
            {
                case FrameGridViewModel<RcjManual> mr:
                    foreach (var mrow in mr.SelectedItemValues.ToList())
                    {
                        // Rows whose code is already chosen are skipped, so repeated double-clicks
                        // never duplicate an entry.
                        if (ChroseData.Any(m => m.Code == mrow.ID))
                        {
                            continue;
                        }
                        Price = mrow.Price;
                        LimitPrice = mrow.LimitPrice;
                        // Price and LimitPrice are outputs here, so the values assigned just above
                        // are replaced by the converted pair.
                        LimitPriceConvert.ConvertLimit(LimitMode, mrow.LimitPrice, mrow.Price, out LimitPrice, out Price);
                        ChroseDataAdd(new ChroseData()
                        {
                            GljType = GljType.人工,
                            TableType = MMMSA.Manual,
                            Name = mrow.Name,
                            Price = Price,
                            LimitPrice = LimitPrice,
                            Code = mrow.ID,
                            Unit = mrow.Unit,
                            Memo = mrow.Memo
                        });
                    }
                    break;
                // Material rows also carry NameSort into Specs.
                case FrameGridViewModel<RcjMaterial> mr:
                    foreach (var mrow in mr.SelectedItemValues.ToList())
                    {
                        if (ChroseData.Any(m => m.Code == mrow.ID))
                        {
                            continue;
                        }
                        LimitPriceConvert.ConvertLimit(LimitMode, mrow.LimitPrice, mrow.Price, out LimitPrice, out Price);
                        ChroseDataAdd(new ChroseData()
                        {
                            GljType = GljType.材料,
                            TableType = MMMSA.Material,
                            Name = mrow.Name,
                            Price = Price,
                            LimitPrice = LimitPrice,
                            Code = mrow.ID,
                            Unit = mrow.Unit,
                            Memo = mrow.Memo,
                            Specs = mrow.NameSort
                        });
                    }
                    break;
                // Fee rows keep their own GljType and raw Price with no conversion; LimitPrice is
                // left at its default.
                case FrameGridViewModel<RcjBasePrice> mr:
                    foreach (var mrow in mr.SelectedItemValues.ToList())
                    {
                        if (ChroseData.Any(m => m.Code == mrow.ID))
                        {
                            continue;
                        }
                        ChroseDataAdd(new ChroseData()
                        {
                            GljType = mrow.GljType,
                            TableType = MMMSA.RcjBasePrice,
                            Name = mrow.Name,
                            Price = mrow.Price,
                            Code = mrow.ID,
                            Unit = mrow.Unit,
                            Memo = mrow.Memo
                        });
                    }
                    break;
                // Machine rows convert prices the same way and carry Specs.
                case FrameGridViewModel<RcjMachine> mr:
                    foreach (var mrow in mr.SelectedItemValues.ToList())
                    {
                        if (ChroseData.Any(m => m.Code == mrow.ID))
                        {
                            continue;
                        }
                        LimitPriceConvert.ConvertLimit(LimitMode, mrow.LimitPrice, mrow.Price, out LimitPrice, out Price);
                        ChroseDataAdd(new ChroseData()
                        {
                            GljType = GljType.机械,
                            TableType = MMMSA.Machine,
                            Name = mrow.Name,
                            Price = Price,
                            LimitPrice = LimitPrice,
                            Code = mrow.ID,
                            Unit = mrow.Unit,
                            Memo = mrow.Memo,
                            Specs = mrow.Specs
                        });
                    }
                    break;
                // Concrete rows are typed as 其它费用, the same as the entries tj adds.
                case FrameGridViewModel<ProjAssort> mr:
                    foreach (var mrow in mr.SelectedItemValues.ToList())
                    {
                        if (ChroseData.Any(m => m.Code == mrow.ID))
                        {
                            continue;
                        }
                        LimitPriceConvert.ConvertLimit(LimitMode, mrow.LimitPrice, mrow.Price, out LimitPrice, out Price);
                        ChroseDataAdd(new ChroseData()
                        {
                            GljType = GljType.其它费用,
                            TableType = MMMSA.Assort,
                            Name = mrow.Name,
                            Price = Price,
                            LimitPrice = LimitPrice,
                            Code = mrow.ID,
                            Unit = mrow.Unit,
                            Memo = mrow.Memo
                        });
                    }
                    break;
                // Intermediate unit prices use the raw Price without limit conversion.
                case FrameGridViewModel<SemiUnivalent> mr:
                    foreach (var mrow in mr.SelectedItemValues.ToList())
                    {
                        if (ChroseData.Any(m => m.Code == mrow.ID))
                        {
                            continue;
                        }
                        ChroseDataAdd(new ChroseData()
                        {
                            GljType = ProjectBase.Instance.DbProject.SemiIsMahicne(mrow.ID,16) == (int)GljType.机械 ?
                            GljType.机械: GljType.合价,
                            TableType = MMMSA.Semi,
                            Name = mrow.Name,
                            Price = mrow.Price,
                            Code = mrow.ID,
                            Unit = mrow.Unit,
                            Memo = mrow.Memo
                        });
                    }
                    break;
            }
        }
        /// <summary>
        /// Refreshes chosen machine and concrete entries in place from the project cache,
        /// recomputing prices with the current LimitMode, so a change to ExchangeLimitAndPrice
        /// after picking is applied here.
        /// </summary>
        public void UseChroseMachineAssort()
        {
            foreach (var mrow in ChroseData.Where(m => m.TableType == MMMSA.Machine))
            {
                decimal Price = default(decimal), LimitPrice = default(decimal);

                //添加临时表
                ProjectBase.Instance.DbProject
                    .ConvertDbFoundAdv.InsertMMMARow(mrow.Code);
                // First throws InvalidOperationException if no cached machine has this ID.
                var item = ProjectBase.Instance.DbProject.CacheQuery<RcjMachine>()
                    .Where(m => m.ID == mrow.Code).First();
                // Price and LimitPrice are recomputed from the cached row rather than reused from
                // the entry.
                LimitPriceConvert.ConvertLimit(LimitMode, item.LimitPrice, item.Price, out LimitPrice, out Price);
                mrow.GljType = GljType.机械;
                mrow.TableType = MMMSA.Machine;
                mrow.Name = item.Name;
                mrow.Price = Price;
                mrow.LimitPrice = LimitPrice;
                mrow.Code = item.ID;
                mrow.Unit = item.Unit;
                mrow.Memo = item.Memo;
                mrow.Specs = item.Specs;
            }
            // Same refresh for concrete entries, looked up in the ProjAssort cache; Specs is not
            // changed for these.
            foreach (var mrow in ChroseData.Where(m => m.TableType == MMMSA.Assort))
            {
                decimal Price = default(decimal), LimitPrice = default(decimal);

                //添加临时表

                ProjectBase.Instance.DbProject
                    .ConvertDbFoundAdv.InsertMMMARow(mrow.Code);
                var item = ProjectBase.Instance.DbProject.CacheQuery<ProjAssort>()
                    .Where(m => m.ID == mrow.Code).First();

                LimitPriceConvert.ConvertLimit(LimitMode, item.LimitPrice, item.Price, out LimitPrice, out Price);
                mrow.GljType = GljType.其它费用;
                mrow.TableType = MMMSA.Assort;
                mrow.Name = item.Name;
                mrow.Price = Price;
                mrow.LimitPrice = LimitPrice;
                mrow.Code = item.ID;
                mrow.Unit = item.Unit;
                mrow.Memo = item.Memo;

            }
        }
        #endregion

        /// <summary>
        /// Null-conditional calls are needed because only the frames for the flags passed to
        /// InitGrid were created.
        /// </summary>
        public void Dispose()
        {
            MaterialFrame?.Dispose();
            RcjManual?.Dispose();
            RcjBasePrice?.Dispose();
            ProjAssort?.Dispose();
            ProjSemi?.Dispose();
            MaterialFrame?.Dispose();
            RcjMachineData?.Dispose();
            VmMachine?.Dispose();
            AssortFoundPageViewModel?.Dispose();
        }
        /// <summary>
        /// Handles a double-click on the concrete quota page, applying the same duplicate check and
        /// price conversion as the Assort case of DataToRight.
        /// </summary>
        private void tj(object s, ProjAssort mrow)
        {
            if (ChroseData.Any(m => m.Code == mrow.ID))
            {
                return;
            }
            decimal Price = default(decimal), LimitPrice = default(decimal);
            LimitPriceConvert.ConvertLimit(LimitMode, mrow.LimitPrice, mrow.Price, out LimitPrice, out Price);
            ChroseDataAdd(new ChroseData()
            {
                GljType = GljType.其它费用,
                TableType = MMMSA.Assort,
                Name = mrow.Name,
                Price = Price,
                LimitPrice = LimitPrice,
                Code = mrow.ID,
                Unit = mrow.Unit,
                Memo = mrow.Memo
            });
        }
    }
}
