/*
 * Generic grid view model for IModel rows: the grid control is created by the data service, which
 * gets this view model back as its ViewModel, and the selected row is mirrored into FocusedRow.
 * Once the base CombinComplete event fires, the toolbar gets commands for create, remove, search,
 * print and export. Load runs a loader and, on the dispatcher, replaces DataSource and selects a
 * row; LoadAsync runs the same work on a task. Create and Update wrap rows in EditValue objects
 * resolved from the Unity container and hand them to the data service. Grid refreshes are deferred
 * through a DelayNotify.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Utils;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Prism.Commands;
using Prism.Events;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.ViewModel.GridViewModel;
using AlriVik.Infrastucture;
using AlriVik.Infrastucture.Assert;
using AlriVik.Infrastucture.Event;
using AlriVik.Infrastucture.Interface;
using AlriVik.Infrastucture.Utility;
using AlriVik.Resource;
using Unity;
using Forms = System.Windows.Forms;

namespace AlriVik.Frame.ViewModel
{
	public class GridViewModel<T> : AViewModel, IEditForm, IGridViewModel where T : IModel, new()
	{
		protected T _focusedRow;
		protected Collection<T> _dataSource;
		protected IWaitBoxProvider WaitBox;

		public DelegateCommand<CurrentItemChangedEventArgs> CurrentItemChangedCommand { get; set; }
		public virtual T FocusedRow
		{
			get
			{
				return this._focusedRow;
			}
			set
			{
				this.SetProperty(ref _focusedRow, value);
			}
		}

		public virtual Collection<T> DataSource
		{
			get
			{
				return this._dataSource;
			}
			set
			{
				this.SetProperty(ref _dataSource, value);
			}
		}

		/// <summary>
		/// Reads and writes go straight to the grid control, so the first access creates the grid
		/// through the data service.
		/// </summary>
		public virtual IList SelectedItems
		{
			get
			{
				return this.GridControl.SelectedItems;
			}
			set
			{
				this.GridControl.SelectedItems = value;
			}
		}
		protected string _indicatorMessage;
		public string IndicatorMessage
		{
			get
			{
				return this._indicatorMessage;
			}
			set
			{
				this.SetProperty(ref this._indicatorMessage, value);
			}
		}

		public virtual IDataService<T> DataService { get; set; }

		public virtual object GetDataService()
		{
			return DataService;
		}
		/// <summary>
		/// Row selected after each Load when the source is not empty. With the default 0, the first
		/// row is focused. It must stay below the row count, or the collection indexer throws.
		/// </summary>
		public int LoadSourceSelectIndex = 0;

		protected GridControlBase _dataControl;
		/// <summary>
		/// Created lazily by DataService.CreateView on first read. A null assignment is ignored;
		/// any other value also becomes the base View.
		/// </summary>
		public virtual GridControlBase GridControl
		{
			get
			{
				return _dataControl ?? (_dataControl = (GridControlBase)DataService.CreateView());
			}
			set
			{
				if (value == null)
				{
					return;
				}
				this.SetProperty(ref _dataControl, value);

				base.View = value;
			}
		}
		/// <summary>
		/// Null when the grid's view is not a TableViewEx.
		/// </summary>
		public TableViewEx ViewTable { get => GridControl.View as TableViewEx; }

		/// <summary>
		/// A value that is not a GridControlBase casts to null, which the GridControl setter
		/// ignores.
		/// </summary>
		public override FrameworkElement View
		{
			get
			{
				return this.GridControl;
			}
			set
			{
				this.GridControl = value as GridControlBase;
			}
		}
		/// <summary>
		/// 绑定ToolBar时如需额外操作请在此方法执行
		/// </summary>
		public virtual void BindingBar()
		{
			ToolBar?.DoF<ViewModelToolBar>((bar) =>
			{
				bar.UICreateCommand = new DelegateCommand(() =>
				{
					Create();
				});

				bar.UIRemoveCommand = new DelegateCommand(() =>
				{
					// Enabled only while a row is focused; ObservesProperty re-evaluates this
					// whenever FocusedRow changes.
					Remove();
				}, () => FocusedRow != null).ObservesProperty(() => FocusedRow);

				bar.UISearchCommand = new DelegateCommand(async () =>
				{
					Messagebox.MessageShow("serach", MessageBoxImage.Hand);

				});

				bar.UIPrintCommand = new DelegateCommand(() =>
				{
					GridControl.View.ShowPrintPreviewDialog(Application.Current.MainWindow);
				});

				bar.UISearchGridCommand = new DelegateCommand(() =>
				{
					GridControl.View.ShowSearchPanel(true);
				});

				bar.UIExportCommand = new DelegateCommand(() =>
				{
					var saveFileDialog = new Forms.SaveFileDialog();
					// The export format follows the extension of the chosen file name.
					saveFileDialog.Filter = "Excel文件(*.xls)|*.xls|Csv文件(*.csv)|*.csv|所有文件(*.*)|*.*";
					if (saveFileDialog.ShowDialog() != Forms.DialogResult.OK)
					{
						return;
					}
					// The extension is lowercased, so ".CSV" still exports as CSV; ".xlsx", any
					// other extension or none falls through to XLSX.
					var ext = System.IO.Path.GetExtension(saveFileDialog.FileName).ToLowerInvariant();
					if (ext == ".csv")
						GridControl.View.ExportToCsv(saveFileDialog.FileName);
					else if (ext == ".xls")
						GridControl.View.ExportToXls(saveFileDialog.FileName);
					else
						GridControl.View.ExportToXlsx(saveFileDialog.FileName);
				}, () => FocusedRow != null).ObservesProperty(() => FocusedRow);

				return bar;
			});

		}

		public override IVBar ToolBar { get => _ToolBar; set { _ToolBar = value; } }

		protected IVBar _ToolBar;


		//按钮状态
		public class BtnCmd
		{
			public DelegateCommand ButtonEditCommand1 { get; set; }
			public DelegateCommand ButtonEditCommand2 { get; set; }
			public DelegateCommand ButtonEditCommand3 { get; set; }
			public DelegateCommand ButtonEditCommand4 { get; set; }
			public DelegateCommand ButtonEditCommand5 { get; set; }
			public DelegateCommand ButtonEditCommand6 { get; set; }
			public DelegateCommand ButtonEditCommand7 { get; set; }
			public DelegateCommand ButtonEditCommand8 { get; set; }
		}
		private FrameworkElement editPanel;
		public BtnCmd BtnCmds
		{
			get; set;
		} = new BtnCmd();

		/// <summary>
		/// The getter builds a new panel on every read from Update(default(T)). For reference-type
		/// rows that argument is null, so the panel edits FocusedRow.
		/// </summary>
		public virtual FrameworkElement EditPanel
		{
			get
			{
				var editValue = Update(default(T));
				return CreateGridExtension.ToEditPanel(DataService, editValue, null);
			}
			set
			{
				if (value == null)
				{
					return;
				}
				this.SetProperty(ref editPanel, value);
			}
		}

		public GridViewModel(Unity.IUnityContainer Container, IDataService DataService) : base(Container)
		{
			// With no service passed, one is resolved from the container. The back-reference lets
			// the service reach this view model.
			this.DataService = (IDataService<T>)DataService ?? this.Container.Resolve<IDataService<T>>();
			this.DataService.ViewModel = this;


			this.WaitBox = Container.Resolve<IWaitBoxProvider>();
			this._indicatorMessage = "无 数 据";

			// Toolbar commands are only bound when CombinComplete fires, so ToolBar must be
			// assigned by then.
			this.CombinComplete += (s, e) => BindingBar();
		}

		public GridViewModel(Unity.IUnityContainer Container) : this(Container, null)
		{
		}

		/// <summary>
		/// A null row becomes a new T before it is wrapped in an EditValue for DataService.Create.
		/// </summary>
		public virtual void Create(object row = null)
		{
			var editValue = Container.Resolve<EditValue<T>>();
			row = (T)(row) == null ? new T() : (T)row;
			editValue.SetValue((T)row);
			DataService.Create(editValue);
		}

		/// <summary>
		/// Confirms and removes the focused row; with nothing focused the returned task is already
		/// complete.
		/// </summary>
		public virtual Task Remove()
		{
			return this.RemoveConfirmAsync(FocusedRow);
		}

		public virtual void Remove(object row, bool showConfirm = false)
		{
			// The prompt shows the row's zero-based index from IndexOf, or -1 when the row is not
			// in DataSource.
			if (showConfirm && Messagebox.MessageShow(string.Format("确定要删除第{0}条么？", DataSource.IndexOf((T)row)),
				MessageBoxImage.Question) != MessageBoxResult.Yes)
			{
				return;
			}
			// The service removes the row first, then the local collection; a throw from the
			// service leaves the grid unchanged.
			DataService.Remove((T)row);
			DataSource.Remove((T)row);
		}

		public virtual EditValue<T> Update(T t)
		{
			var editValue = Container.Resolve<EditValue<T>>();

			// A null argument edits the focused row.
			editValue.SetValue(t == null ? FocusedRow : t);//如果有指定编辑值则优先使用

			editValue.Cancel(dialog =>
			{
				((GridControl.View as ITableView))?.HideEditForm();
			});
			// DataService.Update runs on the thread pool; the edit form is hidden only after it
			// finishes.
			editValue.Accept(async dia =>
			{
				await Task.Run(() => DataService.Update(editValue));
				((GridControl.View as ITableView))?.HideEditForm();
			});

			return editValue;
		}

		/// <summary>
		/// The loader runs on the calling thread, and every UI change goes through
		/// DispatcherUtil.Invoke, so this can run from a background task.
		/// </summary>
		public virtual void Load(Func<IEnumerable> load, bool showWaitBox = false)
		{
			if (showWaitBox)
				DispatcherUtil.Invoke(() =>
				{
					WaitBox.Show(View);
				});
			try
			{
				var res = load();
				DispatcherUtil.Invoke(() =>
				{
					// Replaces the whole collection, not its contents, so bindings see a new
					// DataSource.
					DataSource = res.Cast<T>().ToObservable();

					(DataSource == null).Assert("DataSource==null");

					// For example, three rows with LoadSourceSelectIndex 0 focus the first row. An
					// empty result resets both the selection and FocusedRow to default(T).
					if (DataSource.Count >= 1)
					{
						this.GridControl.SelectedItem = this.FocusedRow = this.DataSource[this.LoadSourceSelectIndex];
					}
					else
					{
						this.GridControl.SelectedItem = this.FocusedRow = default(T);
					}


				});
			}
			finally
			{
				// Runs in finally, so the wait box closes even when the loader throws.
				if (showWaitBox)
					DispatcherUtil.Invoke(() =>
					{
						WaitBox.Close();
					});
			}
		}

		public virtual Task LoadAsync(Func<ICollection<T>> load, bool showWaitBox = false)
		{
			return Task.Factory.StartNew(() => { Load(load, showWaitBox); });
		}

		public virtual Task LoadAsync(Func<ICollection<T>> load, Action doAfter, bool showWaitBox = false)
		{
			return Task.Factory.StartNew(() =>
			{
				this.Load(load, showWaitBox);
				// doAfter runs on the dispatcher after Load and is skipped if Load throws.
				doAfter?.DispatcherInvoke();
			});
		}

		protected DelayNotify _DelayRefreshData;

		/// <summary>
		/// 刷新页面延迟通知
		/// </summary>
		public DelayNotify DelayRefreshData
		{
			get
			{
				// Created on first use with a 500 ms delay; its callback logs the row count and
				// then refreshes the grid.
				return _DelayRefreshData ?? (_DelayRefreshData = new DelayNotify(TimeSpan.FromMilliseconds(500), true,
					() =>
					{
						Console.WriteLine("{0}->{1}->dataSource{2}", "do-", typeof(T).FullName, this.DataSource?.Count);
						GridControl.RefreshData();  //刷新grid
					}));
			}
		}

		/// <summary>
		/// 刷新gridview
		/// </summary>
		public virtual void RefreshData()
		{
			// Routes through DelayNotify instead of calling GridControl.RefreshData directly, so
			// the refresh is deferred.
			this.DelayRefreshData.Notify();
		}

		#region 行为实现
		public void Trigger<TM>(TM parameter)
		{
			// Events are keyed by payload type TM, so any subscriber to the same TM receives the
			// parameter.
			EventAggregatorHelper.Instance.EventAggregator.GetEvent<PubSubEvent<TM>>().Publish(parameter);
		}

		public void Subscribe<TM>(Action<TM> action)
		{
			EventAggregatorHelper.Instance.EventAggregator.GetEvent<PubSubEvent<TM>>().Subscribe(action);
		}

		public void Trigger<TM>(Action<TM> action)
		{
			// Wraps the action in a PayloadCallBack so handlers registered through
			// SubscribeCallback can call back into it.
			EventAggregatorHelper.Instance.EventAggregator.GetEvent<CallBackEvent<TM>>().Publish(new PayloadCallBack<TM>(action));
		}

		public void SubscribeCallback<TM>(Action<PayloadCallBack<TM>> action)
		{
			EventAggregatorHelper.Instance.EventAggregator.GetEvent<CallBackEvent<TM>>().Subscribe(action);
		}

		#endregion
	}
}
