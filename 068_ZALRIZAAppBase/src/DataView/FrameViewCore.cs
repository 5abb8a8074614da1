/*
 * Base for a grid-backed view model ("frame") that ties a data view, a grid control, a toolbar and
 * helper components together. UseComponent receives the parts, points each helper back at the
 * frame and initialises them in a fixed order; ContentLayout then builds the WPF layout with the
 * frame as its data context. Data enters through Load, which puts item view models into the data
 * view's buffer, and the grid reads them through the lazily created DataSource view. The
 * constructor subscribes to a notification channel so each incoming message schedules a delayed
 * Refresh, and Dispose removes that subscription.
 */
using System;
using System.Linq;
using Prism.Mvvm;
using Prism.Commands;
using System.Windows;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Notify;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.ViewModel;
using AlriVik.Frame;
using DevExpress.Xpf.Grid;
using AlriVik.Infrastucture.Interface;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using ZALRIZA.AppBase.Common;
using System.Collections.Generic;
using System.Collections;
using Unity;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using AlriVik.Infrastucture.Utility;
using AlriVik.Infrastucture.Assert;

namespace ZALRIZA.AppBase.DataView
{
    public abstract class FrameViewCore : BindableBase, IDisposable, IDataViewComponent
    {
        protected IUnityContainer _Container;
        public abstract void ComponentInit(params object[] args);

        /// <summary>
        /// Key under which this frame listens; it reads DataView and Config, and Dispose matches
        /// subscriptions against this same value.
        /// </summary>
        private string ListeningID => $"{this.DataView.Name}-{NotifySomething.VmRef}-{Config.ID}";

        public object[] _args { get; set; }
        public FrameViewCore Frame { get; set; }
        public IUnityContainer Container { get; private set; }
        public DbBase dbProject => DataView.DbBase;
        public DbCache dbCache => DataView.DbBase.dbCache;
        public virtual CRUDBase CRUD { get; }
        public FrameViewCore(DbDataCore dataView)
        {
            // Assigned before the Listening call because ListeningID dereferences DataView.Name.
            DataView = dataView;
            // A message on the VmRef channel only calls DelayRefresh.Notify; no refresh is done
            // directly here, it runs from the DelayNotify callback.
            NotifyClient.Listening<string>(ListeningID, NotifySomething.VmRef.ToString(), m =>
            {
                DelayRefresh.Notify();
            }, null);
        }

        protected SourceCollection<object>.SourceView _DataSource;
        private AlriVik.Frame.ViewModel.ViewModelConfig _config;

        protected AlriVik.Infrastucture.Utility.DelayNotify _DelayRefreshData;
        /// <summary>
        /// Created on first use with a 200 ms span; its callback logs the view name, config ID and
        /// row count, then calls Refresh.
        /// </summary>
        public DelayNotify DelayRefresh => _DelayRefreshData ?? (_DelayRefreshData = new DelayNotify(TimeSpan.FromMilliseconds(200), true, () =>
         {
             Console.WriteLine("{0}->{1}->{2}", DataView.Name, Config.ID, DataSource?.Count);
             Refresh();
         }));
        public virtual void Refresh()
        {

            // Only asks the grid to re-read its source; GridControl must have been assigned or
            // this throws.
            this.GridControl.RefreshData();

        }

        public virtual void SetFocused(RollbackItem item = null)
        {
            // With no argument the first row of DataSource is focused; if the source is empty or
            // that row is not a RollbackItem, FocusedRow becomes null.
            this.FocusedRow = item ?? this.DataSource.FirstOrDefault() as RollbackItem;
        }

        public DbDataCore DataView { get; set; }
        public ViewModelToolBar ToolBar { get; set; }
        public ViewModelConfig Config
        {
            get => _config ?? (_config = new ViewModelConfig());
            set => _config = value;
        }
        #region data layout
        public virtual SourceCollection<object>.SourceView DataSource
        {
            // Built once from DataView.DataBuffer and cached, so assigning another DataView
            // afterwards does not change this view.
            get => _DataSource ?? (_DataSource = this.DataView.DataBuffer.CreateView());
        }
        private RollbackItem _focusedRow;
        public RollbackItem FocusedRow
        {
            get => _focusedRow;
            set => SetProperty(ref _focusedRow, value);
        }
        public object FocusedValue => FocusedRow?.Value;

        protected DelegateCommand<object> _UpdateCommand;
        /// <summary>
        /// Bound by the frame's grid (its data context is this frame), which runs it when a cell of a row is changed:
        /// the edited row, FocusedRow, is saved through the frame's CRUD component; a frame without one does nothing.
        /// </summary>
        public virtual DelegateCommand<object> UpdateCommand
        {
            get => _UpdateCommand ?? (_UpdateCommand = new DelegateCommand<object>(o =>
            {
                if (FocusedRow != null) CRUD?.Update(FocusedRow);
            }));
            set => _UpdateCommand = value;
        }

        /// <summary>
        /// 框架的属性变更时执行（参数为新值）
        /// </summary>
        public void Subscribe(System.Linq.Expressions.Expression<Func<FrameViewCore, object>> property, Action<object> action)
        {
            // A value-type property is boxed to object, which wraps the member access in a Convert
            // node; unwrapping it lets f => f.SelectionMode be accepted as well as reference-type
            // properties.
            var body = property.Body is System.Linq.Expressions.UnaryExpression unary ? unary.Operand : property.Body;
            // Anything other than a member access, such as a method call, is rejected here.
            var name = (body as System.Linq.Expressions.MemberExpression)?.Member.Name ?? throw new ArgumentException("The expression must name a property.", nameof(property));
            var getter = property.Compile();
            PropertyChanged += (s, e) =>
            {
                // A null or empty PropertyName signals that all properties changed, so the action
                // also runs then; the value passed is read fresh through the compiled getter.
                if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == name)
                    action(getter(this));
            };
        }
        public virtual IList SelectedItems
        {
            get => GridControl.SelectedItems;
            set
            {
                // The grid takes the list as given; when exactly one row is selected it also
                // becomes the grid's current and selected item.
                this.GridControl.SelectedItems = value;
                if (value.Count == 1)
                {
                    SetSelectedFocusedRow(value[0]);
                }
            }
        }

        public virtual IEnumerable<(RollbackItem, T)> SelectedItemTuble<T>()
        {
            // Pairs each selected row with its Value cast to T; a row that is not a RollbackItem,
            // or a value not of type T, throws InvalidCastException once the sequence is
            // enumerated.
            return SelectedItems.Cast<RollbackItem>().Select(f => new { f, vm = (T)f.Value }).Select(a => (a.f, a.vm));
        }

        protected string _indicatorMessage;
        public string IndicatorMessage
        {
            get => _indicatorMessage;
            set => SetProperty(ref _indicatorMessage, value);
        }


        private IWaitBoxProvider _WaitBox;
        /// <summary>
        /// Resolved from Container on first use, so it needs an earlier UseComponent call that
        /// supplied an IUnityContainer; Container has no other setter.
        /// </summary>
        protected IWaitBoxProvider WaitBox => _WaitBox ?? (_WaitBox = Container.Resolve<IWaitBoxProvider>());
        public virtual GridControlBase GridControl { get; set; }
        public void SetSelectedFocusedRow(object row)
        {
            // Runs through DispatcherUtil.Invoke so the grid is touched via the UI dispatcher; the
            // row must implement IItemViewModel or the cast throws.
            DispatcherUtil.Invoke(() =>
            {
                if (row != null)
                {
                    var vm = (IItemViewModel)(row);
                    this.GridControl.CurrentItem = vm;
                    this.GridControl.SelectedItem = vm;
                }
            });
        }
        #endregion data layout
        public FrameworkElement Content { get; set; }

        public MultiSelectMode SelectionMode
        {
            get => this.GridControl.SelectionMode;
            set => this.GridControl.SelectionMode = value;
        }

        /// <summary>
        /// The object must be an IEnumerable; the cast happens when _Load invokes the delegate,
        /// inside its try block.
        /// </summary>
        public virtual void Load(object load, bool showWaitBox = false) => this._Load(() => (IEnumerable)load, showWaitBox);
        protected virtual void _Load(Func<IEnumerable> load, bool showWaitBox = false)
        {
            // The wait box covers Content, which ContentLayout sets, and the finally block closes
            // it even when loading throws.
            if (showWaitBox)
            {
                AlriVik.Infrastucture.Utility.DispatcherUtil.Invoke(() =>
                {
                    WaitBox.Show(Content);
                });
            }
            try
            {
                // The resulting sequence is read several times below (Count, First, ToList).
                var models = load().Cast<object>();
                // BeginDataUpdate and EndDataUpdate bracket the additions so the DevExpress grid
                // processes them as one batch rather than per added row.
                GridControl.BeginDataUpdate();
                (models == null).Assert("DataSource==null");
                if (models.Count() > 0)
                {
                    // Only the first element decides the path: if it is already an item view
                    // model, every element is added to the buffer unchanged; otherwise each
                    // element is wrapped through DataView.CreateItem.
                    if (models.First() is IItemViewModel)
                    {
                        models.ToList().ForEach(this.DataView.DataBuffer.Add);
                    }
                    else
                    {
                        var vms = models.Select(item => new { item, itemVm = this.DataView.CreateItem(item) }).Select(a => a.itemVm);
                        using (var d = DataSource.DeferRefresh())
                        {
                            vms.ToList().ForEach(this.DataView.DataBuffer.Add);
                        }
                    }
                }
                this.GridControl.EndDataUpdate();
                AlriVik.Infrastucture.Utility.DispatcherUtil.Invoke(() =>
                {
                });
            }
            finally
            {
                if (showWaitBox)
                {
                    AlriVik.Infrastucture.Utility.DispatcherUtil.Invoke(() =>
                    {
                        WaitBox.Close();
                    });
                }
            }
        }

        #region base method
        /// <summary>
        /// Known parts are first assigned by type, and each IDataViewComponent gets Frame and the
        /// raw component array as _args; only then is the frame's _args built and the frame, the
        /// helpers and the toolbar initialised, so each ComponentInit sees the parts already wired.
        /// </summary>
        public virtual FrameViewCore UseComponent(params object[] component)
        {
            foreach (var c in component)
            {
                switch (c)
                {
                    // A DbDataCore in the list replaces the one given to the constructor.
                    case DbDataCore value: DataView = value; break;
                    case ViewModelToolBar bar: ToolBar = bar; break;
                    case IUnityContainer container: Container = container; break;
                }
                if (c is IDataViewComponent component2)
                {
                    component2.Frame = this;
                    component2._args = component;
                }
            }
            // Example: UseComponent(container, bar) gives _args = [this, DataView, container,
            // bar], where DataView is its value after the loop above.
            _args = new object[] { this }.Concat(new object[] { DataView }).Concat(component).ToArray();
            // The frame's own ComponentInit receives the raw array, not _args.
            ComponentInit(component);


            foreach (var c in component.OfType<IDataViewComponent>())
            {
                // DataBar instances are skipped; every other helper gets its own copy of _args, so
                // changes one makes to the array do not reach the others.
                if (!(c is DataBar))
                    c.ComponentInit(_args.ToArray());
            }

            // The toolbar is initialised after all helpers.
            if (ToolBar != null)
            {
                ToolBar.ComponentInit(_args.ToArray());
            }
            return this;
        }
        protected virtual FrameworkElement ContentLayout(FrameViewCore fvcore)
        {
            // Row 0 is auto-height for the toolbar and row 1 is a star row that gives the grid the
            // remaining space.
            var grid = new System.Windows.Controls.Grid();
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition() { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition());

            fvcore.ToolBar?.Bar.SetValue(System.Windows.Controls.Grid.RowProperty, 0);
            fvcore.GridControl?.SetValue(System.Windows.Controls.Grid.RowProperty, 1);
            grid.Children.Add(fvcore.GridControl);

            if (fvcore.ToolBar?.Bar != null)
                grid.Children.Add(fvcore.ToolBar?.Bar);
            // The bar's items attached to the bottom go in a bar under the grid.
            if (fvcore.ToolBar?.BottomBar is FrameworkElement bottom)
            {
                // A third auto-height row is added only when a bottom bar exists.
                grid.RowDefinitions.Add(new System.Windows.Controls.RowDefinition() { Height = GridLength.Auto });
                bottom.SetValue(System.Windows.Controls.Grid.RowProperty, 2);
                grid.Children.Add(bottom);
            }
            // With the frame as DataContext the grid and bars bind to frame members such as
            // UpdateCommand; Content is kept so the wait box has an element to cover.
            grid.DataContext = fvcore;
            fvcore.Content = grid;
            return grid;
        }
        #endregion
    
        public virtual void Dispose()
        {
            // Removes each subscription whose User equals this frame's ListeningID.
            NotifyClient.SimpleNotify.UnListening(m => m.User == this.ListeningID);
        }
    }

}
