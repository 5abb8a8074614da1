/*
 * A generic grid view model that ties a lazily built grid control, a data service and the shared
 * project cache to create, update, remove, copy and paste actions, toolbar buttons and keyboard
 * shortcuts. The constructor casts the injected service, links it back to this view model and
 * binds CRUD listening. It then registers Ctrl+C, Ctrl+V and Delete hotkeys on the grid. Those
 * hotkeys prefer the toolbar's commands that BindingBar assigns and fall back to this class's own
 * commands. Create and Update pass through the EvFocused edit wrapper before reaching the data
 * service. Removal expands IIdPid rows through IdPidUnionPanent over the cached items before
 * deleting.
 */
using DevExpress.Xpf.Grid;
using Prism.Unity;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Notify;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture;
using System;
using System.Collections.Generic;
using Prism.Commands;
using Unity;
using ZALRIZA.Undo;
using AlriVik.Frame.ViewModel.GridViewModel;
using AutoMapper;
using ZALRIZA.AppBase.Common.Cache;

namespace ZALRIZA.AppBase.FrameCore
{
    [DebuggerDisplay("{Config}")]
    public class GridViewModel<T> : AlriVik.Frame.ViewModel.GridViewModel<T> where T : AlriVik.Infrastucture.Interface.IModel, new()
    {
        /// <summary>
        /// Returns the ProjectBase singleton on every read. dbProject and dbCache also read through
        /// it, so they always reflect the current instance.
        /// </summary>
        protected ProjectBase ProjectBase
        {
            get
            {
                return ProjectBase.Instance;
            }

        }
        public DbProject dbProject
        {
            get { return ProjectBase.DbProject; }
        }
        protected DbCache dbCache
        {
            get { return ProjectBase.Instance.DbProject.dbCache; }
        }
        private IMapper _Mapper;
        public IMapper Mapper
        {
            get
            {
                // Resolved from the container on first access and reused afterwards.
                return _Mapper ?? (_Mapper = Container.Resolve<IMapper>());
            }
        }
        #region 数据服务
        /// <summary>
        /// Holds the same object as base.DataService. The constructor casts it, so the injected
        /// service must be a BaseDataService&lt;T&gt; or construction throws.
        /// </summary>
        public BaseDataService<T> DataService { get; set; }
        protected ViewModelCrudListening<T> _CrudListening { get; set; }
        protected virtual ViewModelCrudListening<T> CrudListening
        {
            get
            {
                // Created on first use. It is virtual, so a subclass can supply its own listener.
                return _CrudListening ?? (_CrudListening = new ViewModelCrudListening<T>());
            }
        }
        #endregion 数据服务

        #region 界面
        public DevExpress.Xpf.Grid.MultiSelectMode SelectionMode
        {
            get
            {
                // Reads and writes the grid directly, so touching this property builds the grid if
                // it does not exist yet.
                return GridControl.SelectionMode;
            }
            set
            {
                GridControl.SelectionMode = value;
            }
        }
        public override AlriVik.Frame.Controls.GridControlBase GridControl
        {
            get
            {
                // Built by DataService.CreateView on first access. If that result is not a
                // GridControlBase, the field stays null and the next read tries again.
                return _dataControl ?? (_dataControl = DataService.CreateView() as GridControlBase);
            }
            set
            {
                // Null assignments are ignored, which keeps the lazily built grid. A non-null grid
                // also becomes the View.
                if (value == null)
                    return;
                this.SetProperty(ref _dataControl, value);
                View = value;
            }
        }
        public override FrameworkElement EditPanel { get; set; }
        public AlriVik.Frame.Common.EditValue<T> _FocusedEditValue;
        public AlriVik.Frame.Common.EditValue<T> EvFocused
        {
            get
            {
                // Resolved from the container the first time, then kept until replaced through the
                // setter.
                return _FocusedEditValue ?? (_FocusedEditValue = Container.Resolve<AlriVik.Frame.Common.EditValue<T>>());
            }
            set
            {
                this.SetProperty(ref _FocusedEditValue, value);
            }
        }
        /// <summary>
        /// Passed to base.Load to decide whether a wait box is shown while loading.
        /// </summary>
        public bool ShowWaitBox = false;
        public override void BindingBar()
        {
            base.BindingBar();

            ToolBar?.DoF<ViewModelToolBar>(bar =>
            {
                bar.UICopyCommand = CopyCommand;
                bar.UIPastCommand = PastCommand;
                // When more than one row is selected, all of them are removed with a single
                // confirmation. Otherwise only the focused row goes through RemoveConfirm. The
                // command is disabled while FocusedRow is null and re-checked whenever it changes.
                bar.UIRemoveCommand = new DelegateCommand(() =>
                {
                    if (SelectedItems.Count > 1)
                    {
                        this.RemoveCollection(SelectedItems.Cast<T>().ToList(), true);
                    }
                    else
                    {
                        this.RemoveConfirm(FocusedRow);
                    }
                }, () => FocusedRow != null).ObservesProperty(() => FocusedRow);
                bar.UISearchCommand = new DelegateCommand(async () =>
                {
                    // Applies the toolbar text as the grid's search string. For an IGridView it
                    // also shows matches over total rows; for example, 3 matching rows out of 20
                    // give "3/20".
                    GridControl.View.SearchString = bar.SearchText;
                    if (GridControl.View is IGridView view)
                    {
                        var dic = view.DoUpdateFilterGrid();
                        bar.SerachResText = $"{dic.Count}/{DataSource.Count}";
                    }
                });
                bar.UIRefreshCommand = new DelegateCommand(() =>
                {
                    this.Load();
                });
                return bar;
            });
        }

        public virtual Func<IEnumerable<T>> LoadSourceFunc { get; set; }
        public Action<Func<System.Collections.IEnumerable>, bool, int> HowLoadSource { get; set; }
        public void Load()
        {
            // Does nothing until LoadSourceFunc is set.
            if (LoadSourceFunc == null) return;
            base.Load(LoadSourceFunc, ShowWaitBox);
        }
        public List<T> VisibleRows
        {
            get
            {
                List<T> res = new List<T>();
                // Walks visible indexes and converts each one to a row handle, so the result
                // follows the grid's current sort and filter.
                for (int i = 0; i < GridControl.VisibleRowCount; i++)
                {
                    var rowhandle = GridControl.GetRowHandleByVisibleIndex(i);
                    res.Add((T)GridControl.GetRow(rowhandle));
                }
                return res;
            }
        }
        #endregion 界面
        public GridViewModel(IUnityContainer Container, IDataService<T> DataService) : base(Container, DataService)
        {
            // DataService must be set here before anything touches GridControl, because building
            // the grid calls DataService.CreateView.
            this.DataService = (BaseDataService<T>)base.DataService;
            this.DataService.ViewModel = this;

            CrudListening.BindCrudListening(this);//绑定crud监听者
            this.SelectionMode = MultiSelectMode.Row;
            // Only the left Ctrl key is checked. The shortcut does nothing while a cell editor is
            // active.
            this.GridControl.HotkeyMonitor.Add(k =>
            {
                return Keyboard.IsKeyDown(Key.LeftCtrl) && k == Key.C;
            }, () =>
            {
                if ((GridControl.IView as DataViewBase).ActiveEditor != null)
                {
                    return;
                }
                // A toolbar copy command takes priority over this class's CopyCommand.
                var bar = ToolBar as ViewModelToolBar;
                if (bar != null)
                {
                    if (bar.UICopyCommand != null)
                    {
                        bar.UICopyCommand.Execute();
                        return;
                    }
                }
                CopyCommand?.Execute();
            });
            this.GridControl.HotkeyMonitor.Add(k =>
            {
                return Keyboard.IsKeyDown(Key.LeftCtrl) && k == Key.V;
            }, () =>
            {
                var tableView = GridControl.IView as DataViewBase;
                if (tableView.ActiveEditor != null)
                {
                    return;
                }
                // Paste is also skipped while the search box has keyboard focus.
                if (tableView.SearchControl?.IsKeyboardFocusWithin ?? false) return;
                var bar = ToolBar as ViewModelToolBar;
                if (bar != null)
                {
                    if (bar.UIPastCommand != null)
                    {
                        bar.UIPastCommand.Execute();
                        return;
                    }
                }
                this.PastCommand?.Execute();
            });

            // Delete works only through a ViewModelToolBar's remove command. Without one, the key
            // does nothing.
            this.GridControl.HotkeyMonitor.Add(k =>
            {
                return k == Key.Delete;
            }, () =>
            {
                var bar = ToolBar as ViewModelToolBar;
                if (bar != null)
                {
                    bar.UIRemoveCommand?.Execute();
                }
            });
        }
        public GridViewModel(IUnityContainer Container) : this(Container, null) { }

        public override void Dispose()
        {
            // Only detaches self-listening.
            this.UnListeningSelf();
        }
        public override void Create(object row = null)
        {
            // A null row is replaced by a new T, which is wrapped in EvFocused before the service
            // creates it.
            EvFocused.SetValue((T)(row ?? (row = new T())));
            DataService.Create(EvFocused);
        }
        public virtual void Create(IList<T> t)
        {
            DataService.Create(t);
        }

        public override EditValue<T> Update(T t)
        {
            // Records t as the new value, updates through the service and refreshes the grid. It
            // returns the same EvFocused instance.
            EvFocused.UpdateNewValue(t);
            DataService.Update(EvFocused);
            RefreshData();
            return EvFocused;
        }

        public override void Remove(object row, bool showConfirm = false)
        {
            // The prompt shows a 1-based position, so a row at index 4 reads as the 5th. Any
            // answer other than Yes aborts the removal.
            if (showConfirm) if (Messagebox.MessageShow($"确定要删除第{this.IndexOf((T)row) + 1}条么？", System.Windows.MessageBoxImage.Question) != MessageBoxResult.Yes) return;
            string msg;
            // DbProjectUpdate can veto the deletion. Its message is then shown and nothing is
            // removed.
            if (!DbProjectUpdate.AllowDelete(dbProject, row, out msg))
            {
                Messagebox.MessageShow(msg, System.Windows.MessageBoxImage.Hand);
                return;
            }
            if (row is IIdPid r)
            {
                // An IIdPid row is expanded with its related cached rows of type T, and all of
                // them are removed together.
                List<T> rows = dbProject.dbCache.Items<T>().Cast<IIdPid>().IdPidUnionPanent((T)row).ToList();
                DataService.Remove(rows);
            }
            else
            {
                DataService.Remove((T)row);
            }
        }
        public void RemoveCollection(List<T> rows, bool showConfirm = false, Action<T> doAfter = null)
        {
            if (showConfirm) if (Messagebox.MessageShow($"确定要删除{rows.Count()}条记录么？", System.Windows.MessageBoxImage.Question) != MessageBoxResult.Yes) return;
            IEnumerable<T> ts = Enumerable.Empty<T>();
            // rows must not be empty, because rows[0] alone decides whether the whole list is
            // treated as IIdPid. Distinct drops rows reached twice, for example when both a parent
            // and its child are selected.
            if (rows[0] is IIdPid)
            {
                var cast = dbProject.dbCache.Items<T>().Cast<IIdPid>();
                ts = rows.SelectMany(m => cast.IdPidUnionPanent(m).ToList()).Distinct();
            }
            else
            {
                ts = rows;
            }
            // ts is evaluated lazily, so the expansion and removal both run inside one transaction
            // on dbProject.Am.
            using (Transaction.Create(dbProject.Am))
            {
                if (rows != null) DataService.Remove(ts.ToList());
            }

        }


        #region crud命令
        protected DelegateCommand<object> _UpdateCommand;
        /// <summary>
        /// 全模块的更新命令，如果是编辑的话，需要注意
        /// </summary>
        public virtual DelegateCommand<object> UpdateCommand
        {
            get
            {
                return this._UpdateCommand ?? (this._UpdateCommand = new DelegateCommand<object>(o =>
                {
                    // Ignores the command parameter and always updates FocusedRow.
                    this.Update(FocusedRow);
                }));
            }
            set { _UpdateCommand = value; }
        }
        protected DelegateCommand<DevExpress.Xpf.Grid.GridCellValidationEventArgs> _ValidateCellCommand;
        /// <summary>
        /// 编辑对象验证命令，用于完善EvFocused
        /// </summary>
        public virtual DelegateCommand<DevExpress.Xpf.Grid.GridCellValidationEventArgs> ValidateCellCommand
        {
            get
            {
                return this._ValidateCellCommand ?? (this._ValidateCellCommand = new DelegateCommand<DevExpress.Xpf.Grid.GridCellValidationEventArgs>(o =>
                {
                    // Ignores the validation arguments and reloads EvFocused from FocusedRow.
                    EvFocused.SetValue(FocusedRow);
                }));
            }
            set { _ValidateCellCommand = value; }
        }
        /// <summary>
        /// 双击命令。当前版本不会绑定，即，需要你自己处理双击。将命令绑定到你期望的部位上
        /// </summary>
        public DelegateCommand<object> CurrentDoubleClickCommand { get; set; }
        private DelegateCommand copyCommand;
        public virtual DelegateCommand CopyCommand
        {
            get
            {
                return this.copyCommand ?? (this.copyCommand = new DelegateCommand(() =>
                {
                    // Pushes the selected rows together with their cached children to MMF.
                    AlriVik.Infrastucture.MMF.Push(dbCache.ItemsWidthChildren<T>(SelectedItems.Cast<T>()), false);
                }, () => FocusedRow != null).ObservesProperty(() => FocusedRow));
            }
            set { copyCommand = value; }
        }
        /// <summary>
        /// Has no default. Ctrl+V does nothing unless this property or the toolbar paste command is
        /// set.
        /// </summary>
        public virtual DelegateCommand PastCommand { get; set; }
        #endregion
    }

}
