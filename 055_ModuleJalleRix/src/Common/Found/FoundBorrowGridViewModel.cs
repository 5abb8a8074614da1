/*
 * Backs a grid that lists the machine details of a FoundAdvConversion, flattening every
 * conversion's Details into map rows, filling each row's mapped code from RationDetailMapDIC and
 * sorting by GetRowMMMSA and then by code. Record copies the non-empty mappings from the rows back
 * into that dictionary and saves it to the project. UseRDMap then rebuilds each conversion's
 * details, putting in the mapped code with its name, unit and price looked up from the project
 * masters or the combined machine list. RemoveAction records row removals on the ActionManager,
 * and the undo and redo commands re-sort the rows afterwards.
 */
using AlriVik.Infrastucture.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Prism.Commands;
using Prism.Mvvm;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.Undo;
using ZALRIZA.Undo.Actions;

namespace Module.JalleRix.Common.Found
{
    /// <summary>
    /// 台班借用列
    /// </summary>
    public class FoundBorrowGridViewModel : BindableBase
    {
        /// <summary>
        /// Goes through RationDetailMapDIC.RDMap on each access; getsource, Record and UseRDMap all
        /// read or write this dictionary.
        /// </summary>
        static RationDetailMapDIC RDMap => RationDetailMapDIC.RDMap;

        #region DbProject

        /// <summary>
        /// Filled once by AllRcj and never reset here, so later changes to the project are not
        /// picked up.
        /// </summary>
        List<RCJAUnionlView> _allRcj;
        IEnumerable<RCJAUnionlView> QueryallRcj
        {
            get
            {
                // Base-table machines whose ID is already among the project's cached RcjMachine
                // items are left out of the rows built below.
                var pb_machines = dbProject.dbCache.Items<RcjMachine>().ToList();
                var pb_machine_codes = pb_machines.Select(m => m.ID).ToArray();

                // Rows taken from the base table are tagged MMMSA.台班借用.
                var pb_machines_view = from f in ZALRIZA.AppBase.ProjectBase.Instance.DbProject.DbFoundAdv.RcjMachine
                                       where !pb_machine_codes.Contains(f.ID)
                                       select new RCJAUnionlView()
                                       {
                                           ID = f.ID,
                                           Name = f.Name,
                                           Unit = f.Unit,
                                           Price = f.Price,
                                           LimitPrice = f.LimitPrice,
                                           Memo = f.Memo,
                                           DataType = MMMSA.台班借用,
                                       };

                // Project masters come first, so FirstOrDefault over AllRcj prefers them when an
                // ID appears twice.
                return DbProjectMapView.query_rcj_masters_all(this.dbProject).Concat(pb_machines_view);
            }
        }
        public List<RCJAUnionlView> AllRcj => _allRcj ?? (_allRcj = QueryallRcj.ToList());

        /// <summary>
        /// Looks the ID up in the project masters first and falls back to AllRcj; returns null when
        /// neither has it.
        /// </summary>
        public RCJAUnionlView query_rcj_masters(string id)
        {
            return DbProjectMapView.query_rcj_masters(dbProject, id).FirstOrDefault()
                ?? AllRcj.FirstOrDefault(m => m.ID == id);
        }
        #endregion DbProject

        #region 撤销重做 记录

        public ActionManager Am { get; set; } = new ActionManager();

        public FoundBorrowGridViewModel(FoundAdvConversion Favc)
        {
            this.Favc = Favc;
        }

        UFoundationTreeRationDetailMap _FocusedRow;
        public UFoundationTreeRationDetailMap FocusedRow
        {
            get { return _FocusedRow; }
            set
            {
                SetProperty(ref _FocusedRow, value);
            }
        }
        public DelegateCommand UIRedoCommand
        {
            get
            {
                // A new command is built on each get; ObservesProperty re-checks CanRedo whenever
                // FocusedRow raises a change, which _RefSource forces.
                var dc = new DelegateCommand(() => { Am.Redo(); _RefSource(); }, () => Am.CanRedo);
                return dc.ObservesProperty(() => FocusedRow);
            }
        }
        public DelegateCommand UIUndoCommand
        {
            get
            {
                var dc = new DelegateCommand(() => { Am.Undo(); _RefSource(); }, () => Am.CanUndo);
                return dc.ObservesProperty(() => FocusedRow);
            }
        }
        /// <summary>
        /// The first delegate removes the row from _FoundDetails; the second adds it back and
        /// re-sorts, so a re-added row does not stay at the end.
        /// </summary>
        public virtual void RemoveAction(UFoundationTreeRationDetailMap value)
        {
            Am.RecordAction(new AddItemAction<UFoundationTreeRationDetailMap>(s =>
            {
                _FoundDetails.Remove(s);
            }, m =>
            {
                _FoundDetails.Add(m);
                _RefSource();
            }, value));
        }

        #endregion 撤销重做 记录

        public ZALRIZA.AppBase.DbCore.DbProject dbProject => ZALRIZA.AppBase.ProjectBase.Instance.DbProject;

        public FoundAdvConversion Favc { get; private set; }

        ObservableCollection<UFoundationTreeRationDetailMap> _FoundDetails;
        public ObservableCollection<UFoundationTreeRationDetailMap> FoundDetails
        {
            // Built from getsource on first read, so it reflects Favc as it was then.
            get { return _FoundDetails ?? (_FoundDetails = new ObservableCollection<UFoundationTreeRationDetailMap>(getsource())); }
            set { SetProperty(ref _FoundDetails, value); }
        }

        public UFoundationTreeRationDetail GetDetail(string code)
        {
            return Favc.ConversionDatas
                .SelectMany(m => m.Details)
                .FirstOrDefault(m => m.UDetailCode == code);
        }

        public FoundBorrowGrid Page { get; set; }
        public DevExpress.Xpf.Grid.GridControl Grid => Page._Grid;

        #region 数据源

        public IEnumerable<UFoundationTreeRationDetailMap> getsource()
        {
            // One row per detail across all conversions; a code used in two conversions gives two
            // rows.
            var src = Favc.ConversionDatas.SelectMany(f => f.Details, (f, b) => new UFoundationTreeRationDetailMap(b)).ToList();
            foreach (var item in src)
            {
                if (RDMap.TryGetValue(item.UDetailCode, out string map))
                {
                    item.DetailCodeMap = map;
                }
            }
            // Rows are grouped by GetRowMMMSA and ordered by code inside each group, so codes "B2"
            // and "A1" in the same group come out as "A1", "B2".
            return src.OrderBy(m => CommonUnit.GetRowMMMSA(m.UDetailCode))
                .ThenBy(m => m.UDetailCode);
        }

        private void _RefSource()
        {
            // ToList is needed before Clear because the query is lazy over _FoundDetails; clearing
            // first would leave nothing to add back.
            var list = _FoundDetails.OrderBy(m => CommonUnit.GetRowMMMSA(m.UDetailCode))
                .ThenBy(m => m.UDetailCode)
                .ToList();

            _FoundDetails.Clear();
            foreach (var item in list)
            {
                _FoundDetails.Add(item);
            }

            // Makes the undo and redo commands re-check whether they can run.
            RaisePropertyChanged(nameof(FocusedRow));
        }
        #endregion 数据源

        public static FoundBorrowGridViewModel New(FoundAdvConversion Favc)
        {
            var viewmodel = new FoundBorrowGridViewModel(Favc);
            // The view model is set as DataContext before Init runs on the page.
            var ui = new FoundBorrowGrid() { DataContext = viewmodel }.Init();
            viewmodel.Page = ui;
            return viewmodel;
        }

        /// <summary>
        /// 记录 代码映射
        /// </summary>
        public void Record()
        {
            foreach (var item in FoundDetails)
            {
                // Rows with an empty mapping are skipped, so they never erase an entry already
                // stored; when two rows share a code, the later one wins.
                if (!string.IsNullOrEmpty(item.DetailCodeMap))
                {
                    RDMap[item.UDetailCode] = item.DetailCodeMap;
                }
            }

            RationDetailMapDIC.Save(ProjectBase.Instance.DbProject);
        }

        /// <summary>
        /// 启用映射表
        /// </summary>
        public void UseRDMap()
        {
            var convert = new Func<RationDetailMapDIC, UFoundationTreeRationDetail, UFoundationTreeRationDetail>((dic, origin) =>
            {
                // Works on a clone, so the original detail is left unchanged.
                var n = origin.Clone();
                if (RDMap.TryGetValue(origin.UDetailCode, out string code))
                {
                    // A mapped code that neither the project masters nor AllRcj can resolve gives
                    // null, and the detail is then kept unmapped.
                    var item = query_rcj_masters(code);
                    if (item != null)
                    {
                        n.UDetailCode = code;
                        n.Name = item.Name;
                        n.Unit = item.Unit;
                        n.Price = item.Price;
                    }
                }
                return n;
            }
            );

            // 替换所有换的台班
            foreach (var f in Favc.ConversionDatas)
            {
                // Details whose code is not in the grid are dropped: with grid codes {A, B}, a
                // conversion holding A, C keeps only A.
                var pagesource = FoundDetails.Select(m => m.UDetailCode).ToArray();

                var list = f.Details.Where(m => pagesource.Contains(m.UDetailCode))
                    .Select(m => convert(RDMap, m)).ToList();

                // The grid rows are not rebuilt here, so FoundDetails still shows the codes as
                // they were before mapping.
                f.Details = list;
            }

        }

    }

}
