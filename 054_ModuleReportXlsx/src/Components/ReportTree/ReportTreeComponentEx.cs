/*
 * Tree components for report items of type T. ReportAModelCRUD creates folder rows, inserts copied
 * nodes and exports selected reports as separate xlsx files. ToolBarReportAModelBase wires the
 * toolbar commands: copy and paste go through the frame, and export and import move the copied
 * data between MMF and an AES-encrypted file. It also builds the move-to-group and copy-to-group
 * submenus from a list of templates. ToolBarFacotrReportTree specialises this for FReportBody, and
 * its SelectTemplate setter reloads the tree with the reports of the chosen template. The CRUD
 * reads that same SelectTemplate value when it stamps Template_ID on new rows.
 */
using System.Collections.Generic;
using System.Linq;
using MahApps.Metro.IconPacks;
using Newtonsoft.Json;
using OfficeOpenXml;
using Prism.Commands;
using System.IO;
using System;
using DevExpress.Xpf.Bars;
using Module.ReportXlsx.Common;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Common.Attribute;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture;
using ZALRIZA.AppBase;
using DevExpress.Xpf.Grid;
using ReportBody = ZALRIZA.AppBase.Model.ReportBody;

namespace Module.ReportXlsx.Components.ReportTree
{
	public class ReportAModelCRUD<T> : TreeCRUD where T : ReportAModel
	{
		private FrameReportAModelBase<T> _Frame => base.GetComponent<FrameReportAModelBase<T>>();
		public TreeDataCore<T> _DataView => Frame.DataView as TreeDataCore<T>;

		/// <summary>
		/// True only when T is exactly ReportBody; every other T makes NewRow build an FReportBody.
		/// </summary>
		private bool TisProject => typeof(T) == typeof(ReportBody);

		public void Update(object val)
		{
			// Marks the value as a folder rather than a report and empties its thumbnail. Any
			// value that is not a ReportAModel throws NotSupportedException.
			if (val is ReportAModel item)
			{
				item.IsReport = false;
				item.Thumbnail = new byte[0];
			}
			else
				throw new NotSupportedException();
		}

		public void CreateFolder()
		{
			var item = NewRow();
			Update(item.Value);
			// The folder always goes under the root's first child, so this throws if the root has
			// no children yet.
			_DataView.Root.Children[0].InsertChild(item);
			Create(item);
		}

		public override void CreateChild(ItemNode parent, ItemNode value = null)
		{
			// The parent argument is not passed on: the child is placed under FocusedItemNode, and
			// the focused node's subtree is then expanded so the new child is visible.
			base.CreateChild(FocusedItemNode);

			if (_Frame.TreeViewEx.FocusedNode != null)
			{
				_Frame.TreeViewEx.FocusedNode.ExpandAll();
			}
		}


		public override void CreateNode()
		{
			var item = NewRow();
			Update(item.Value);

			// With nothing focused (an empty tree) the folder goes under the root.
			(FocusedItemNode?.Parent ?? _DataView.Root).InsertChild(item);
			Create(item);
		}


		public void Creates(IEnumerable<IItemViewModel> values, int index = -1)
		{
			var items = values.Cast<ItemNode>().ToList();

			foreach (var item in items)
			{
				item.Parent.InsertChild(item, index);
				// Only the first item is inserted at the requested index; every later one gets -1,
				// so it goes wherever InsertChild puts that value. For example, with index 2 and
				// three items, only the first uses slot 2.
				index = -1;
				Create(item);
			}

			// Refreshes once after the loop, and not at all for an empty input.
			if (items.Count > 0)
			{
				Frame.DataSource.Refresh();
			}
		}

		/// <summary>
		/// Writes one file per selected report into a chosen folder, named after the item's Name.
		/// If the dialog yields no path, nothing happens. Folders and items missing from dbCache
		/// are skipped without a message. A failure on one item is logged and the loop goes on, and
		/// i counts only saved files. For example, three selected items made of one folder, one
		/// missing report and one valid report end with i = 1.
		/// </summary>
		public void ExportExcels()
		{
			string path = null;
			FileDialog.FolderBrowserDialog(f => { path = f; });

			if (string.IsNullOrEmpty(path))
				return;

			var i = 0;
			var models = _Frame.SelectedItemValues.ToList();
			using (var excel = new ExcelPackage(new MemoryStream()))
			{
				foreach (var item in models)
				{
					try
					{
						if (!item.IsReport) continue;
						var m = DataView.dbCache.Item<T>(item.ID);
						if (m == null) continue;
						// The xlsx bytes come from Print() on the cached model's
						// Factor(SourceItem.None), wrapped so EPPlus can save them to disk.
						using (var package = new ExcelPackage(new MemoryStream(m.Factor(SourceItem.None).Print())))
						{
							var fileInfo = new FileInfo($"{path}\\{item.Name}.xlsx");
							package.SaveAs(fileInfo);
							i++;
						}
					}
					catch (Exception ex)
					{
						FrameNotify.PushInfoLog($"{item.Name}保存失败!", ex);
					}
					
				}
			}

			Messagebox.MessageShow($"共{i}的报表，操作完成！", System.Windows.MessageBoxImage.Asterisk);
		}


		/// <summary>
		/// New rows get a fresh GenerateCode.GuidMumber ID, the template currently selected on the
		/// toolbar and a placeholder name.
		/// </summary>
		protected override ItemNode NewRow()
		{
			object model = null;
			if (TisProject)
			{
				model = new ReportBody { ID = GenerateCode.GuidMumber, Template_ID = _Frame._bar.SelectTemplate, Name = "请输入名称" };
			}
			else
			{
				model = new FReportBody { ID = GenerateCode.GuidMumber, Template_ID = _Frame._bar.SelectTemplate, Name = "请输入名称" };
			}
			return _DataView.CreateItem(model) as ItemNode;
		}
	}

	
	/// <summary>
	/// The constructor moves the listed bar items to the bottom bar and sets their icons and
	/// captions before Update() runs, because it reads the adjusted attributes.
	/// </summary>
	[ToolBar(Operations.All)]
	public abstract class ToolBarReportAModelBase<T> : TreeToolBar where T : ReportAModel
	{
		protected string _SelectTemplate;
		protected FrameReportAModelBase<T> _Frame => Frame as FrameReportAModelBase<T>;
		protected ReportAModelCRUD<T> _Crud => GetComponent<ReportAModelCRUD<T>>();
		public bool HasChild => _Frame.FocusedValue != null && _Frame.FocusedNode.HasChildren;
		/// <summary>
		/// True when the focused row is a folder. It checks FocusedRow for null but reads IsReport
		/// from FocusedValue.
		/// </summary>
		protected bool FocusedRowIsFilder => _Frame.FocusedRow != null && !_Frame.FocusedValue.IsReport;

		

		//模板选择
		public virtual string SelectTemplate { get; set; }

		public ToolBarReportAModelBase(Unity.IUnityContainer Container) : base(Container)
		{
			SearchTip = "请输入";

			DicBarItemAttribute["LiveUPCommand"].ToolBarAttribute.AttachWho = AttachType.Bottom;
			DicBarItemAttribute["LiveDownCommand"].ToolBarAttribute.AttachWho = AttachType.Bottom;
			DicBarItemAttribute["OrderUp"].ToolBarAttribute.AttachWho = AttachType.Bottom;
			DicBarItemAttribute["OrderDown"].ToolBarAttribute.AttachWho = AttachType.Bottom;
			DicBarItemAttribute["sub_Expand"].ToolBarAttribute.AttachWho = AttachType.Bottom;
			DicBarItemAttribute["UIRemoveCommand"].ToolBarAttribute.AttachWho = AttachType.Bottom;

			DicBarItemAttribute["UIImportCommand"].ToolBarAttribute.AttachWho = AttachType.Bottom;
			DicBarItemAttribute["UIExportCommand"].ToolBarAttribute.AttachWho = AttachType.Bottom;
			DicBarItemAttribute["UIImportCommand"].ToolBarAttribute.AttachWho = AttachType.Bottom;

			DicBarItemAttribute["CreateChildCommand"].ToolBarAttribute.AttachWho = AttachType.Bottom;
			DicBarItemAttribute["UICreateCommand"].ToolBarAttribute.AttachWho = AttachType.Bottom;

			DicBarItemAttribute["UICopyCommand"].ToolBarAttribute.AttachWho = AttachType.Bottom;
			DicBarItemAttribute["UIPastCommand"].ToolBarAttribute.AttachWho = AttachType.Bottom;

			DicBarItemAttribute["UICreateCommand"].ToolBarAttribute.Kind = PackIconMaterialKind.FolderMultipleOutline;
			DicBarItemAttribute["CreateChildCommand"].ToolBarAttribute.Kind = PackIconMaterialKind.FolderMultipleOutline;

			DicBarItemAttribute["CreateChildCommand"].ToolBarAttribute.DisplayName = "子目录";
			DicBarItemAttribute["UICreateCommand"].ToolBarAttribute.DisplayName = "目录";

			DicBarItemAttribute["UIExportCommand"].ToolBarAttribute.DisplayName = "导出模板";
			DicBarItemAttribute["UIImportCommand"].ToolBarAttribute.DisplayName = "导入模板";

			Update();
		}

		public override void ComponentInit(params object[] args)
		{
			base.ComponentInit(args);


			// A child folder can only be created while a folder is focused.
			CreateChildCommand = new DelegateCommand(() => _Crud.CreateChild((ItemNode)Frame.FocusedRow),
				() => FocusedRowIsFilder).ObservesProperty(() => FocusedRowIsFilder);


			UICopyCommand = new DelegateCommand(() => { _Frame.Copy(); }, () => FocusedRowNotNull)
				.ObservesProperty(() => FocusedRowNotNull);

			// Pasted items are placed into the template held in _SelectTemplate.
			UIPastCommand = new DelegateCommand(() => { _Frame.Past<T>(_SelectTemplate); }, () => FocusedRowNotNull)
				.ObservesProperty(() => FocusedRowNotNull);

			// Export copies the selection first, then reads the copied data back through
			// MMF.PullString and writes it encrypted to the chosen file. With nothing selected
			// nothing is exported, rather than what an earlier copy left in MMF.
			UIExportCommand = new DelegateCommand(() =>
			{
				if (_Frame.SelectedItems.Count == 0) return;
				_Frame.Copy();
				FileDialog.SaveFileDialog("报表模板", "rep", path =>
				{
					var d = MMF.PullString();
					// This key string must match the one used by UIImportCommand, or exported
					// files cannot be read back.
					var body = ZALRIZA.Crypto.AesEncrypt(d, "REPORT_TEMPLATE_AES_KEY_PLACEHOLDER");
					File.WriteAllText(path, body);
					Messagebox.MessageShow("导出成功");
				}, "");
			});

			UIImportCommand = new DelegateCommand(() =>
			{
				//读取文件
				FileDialog.OpenFileDialog("报表模板", "rep", path =>
				{
					var orgText = ZALRIZA.Crypto.AesDecrypt(File.ReadAllText(path), "REPORT_TEMPLATE_AES_KEY_PLACEHOLDER");
					// The file is always deserialised as ReportBody, whatever T is. It is pushed
					// into MMF and then pasted through the same Past path as UIPastCommand, into
					// the current template.
					var d = JsonConvert.DeserializeObject<IEnumerable<ReportBody>>(orgText);
					MMF.Push(d, false);
					_Frame.Past<T>(_SelectTemplate);
					Messagebox.MessageShow("导入成功");
				});
			});


			// Raising both properties on every focus change makes the commands built with
			// ObservesProperty re-evaluate whether they can run.
			Frame.Subscribe(() => Frame.FocusedRow, e =>
			{
				RaisePropertyChanged(nameof(FocusedRowNotNull));
				RaisePropertyChanged(nameof(FocusedRowIsFilder));
			});
		}

		/// <summary>
		/// Clears and rebuilds both submenus, adding one button per template to each. The current
		/// template's buttons are disabled, so items cannot be moved or copied into the group they
		/// already belong to. Move calls _MoveToGroup with true and copy calls it with false.
		/// </summary>
		protected void _dynamicBaritem(IEnumerable<(string Name, AModel Tag)> items)
		{
			var subitem_Move = DicBarItemAttribute["MoveToGroupCommand"].Bar as BarSubItem;
			var subitem_Push = DicBarItemAttribute["PushToGroupCommand"].Bar as BarSubItem;
			subitem_Move.Items.Clear();
			subitem_Push.Items.Clear();
			foreach (var item in items)
			{
				var isTmp = item.Tag.ID != _SelectTemplate;

				var bt_Move = new BarButtonItem { Content = item.Name, Tag = item.Tag, IsEnabled = isTmp };
				bt_Move.ItemClick += (s, e) => { _Frame._MoveToGroup(bt_Move, true, (bt_Move.Tag as AModel).ID); };
				subitem_Move.Items.Add(bt_Move);

				var bt_Push = new BarButtonItem { Content = item.Name, Tag = item.Tag, IsEnabled = isTmp };
				bt_Push.ItemClick += (s, e) => { _Frame._MoveToGroup(bt_Push, false, (bt_Move.Tag as AModel).ID); };
				subitem_Push.Items.Add(bt_Push);


			}
		}

		/// <summary>
		/// Each read of CheckAll and UnCheckAll builds a new command.
		/// </summary>
		public DelegateCommand CheckAll => new DelegateCommand(() => _Frame.TreeViewEx.CheckAllNodes());
		public DelegateCommand UnCheckAll => new DelegateCommand(() => _Frame.TreeViewEx.UncheckAllNodes());


		[Field(FieldControlType = FieldControlType.SubMenu)]
		public DelegateCommand MoveToGroupCommand { get; set; }

		[Field(DisplayName = "复制到组...", FieldControlType = FieldControlType.SubMenu)]
		public DelegateCommand PushToGroupCommand { get; set; }
		public DelegateCommand ShowPropertiesDialog => new DelegateCommand(() => { _Frame.ShowPropertiesDialog(); });

		[ToolBar(DisplayName = "报表组...")]
		public DelegateCommand GroupManagerCommand { get; set; }
		
		/// <summary>
		/// 导出报表
		/// </summary>
		public DelegateCommand SaveAsExcel => new DelegateCommand(() =>
		{
			_Crud.ExportExcels();
		}).ObservesProperty(() => FocusedRowNotNull);

	}

	/// <summary>
	/// Toolbar for FReportBody trees. It keeps the ReportBody frame as the target of
	/// OverrideToProject.
	/// </summary>
	[ToolBar(Operations.All)]
	public class ToolBarFacotrReportTree : ToolBarReportAModelBase<FReportBody>
	{
		private FrameReportAModelBase<ReportBody> _frameReportBody;

		/// <summary>
		/// Re-queries dbCache on every read, so the submenus pick up templates added since the last
		/// read.
		/// </summary>
		private IEnumerable<(string Name, AModel Tag)> tmps => Frame.DataView.dbCache.Items<FReportTemplate>().Select(f => (f.Name, (AModel)f));

		public ToolBarFacotrReportTree(Unity.IUnityContainer Container, FrameReportAModelBase<ReportBody> frameReportBody) : base(Container)
		{
			_frameReportBody = frameReportBody;
		}

		public override void ComponentInit(params object[] args)
		{
			base.ComponentInit(args);

			// Only report managers keep the group-manager button enabled.
			if (!EReportUnity.Instance.IsRptManager)
				DicBarItemAttribute["GroupManagerCommand"].Bar.IsEnabled = false;

			//默认加载第一个
			SelectTemplate = Frame.DataView.dbCache.Items<FReportTemplate>().FirstOrDefault()?.ID;
			_dynamicBaritem(tmps);

			GroupManagerCommand = new DelegateCommand(() =>
			{
				FrameReportAModelBase<FReportBody>.TemplateGroupDialog<FReportTemplate>(Container);
				// The dialog may change templates, so the submenus are rebuilt from a fresh query
				// afterwards.
				_dynamicBaritem(tmps);
			});
		}

		[ToolBar(Operations.UIListComboEdit, null, 1000, EditWidth = 260, AttachWho = AttachType.Right)]
		[MetaField(typeof(FReportTemplate), ValueMember = nameof(FReportTemplate.ID), DisplayMember = nameof(FReportTemplate.Name), AlwaysQuerySource = true)]
		public override string SelectTemplate
		{
			get => _SelectTemplate;
			set
			{
				// Re-selecting the current template does nothing, so the buffer is not rebuilt.
				if (_SelectTemplate == value) return;
				SetProperty(ref _SelectTemplate, value);

				// Inside DeferRefresh, clearing and reloading the buffer produce one refresh when
				// the scope ends, not two.
				using (_Frame.DataSource.DeferRefresh())
				{
					// Only reports of the chosen template are loaded, in ascending ODR order.
					var items = _Frame.DataView.dbCache.Items<FReportBody>().Where(m => m.Template_ID == value).Select(item => item).OrderBy(m => m.ODR).ToList();
					_Frame._DataView.DataBuffer.Clear();
					_Frame._DataView.LoadBuffer(items);
				}

				
				// Rebuilt so the newly selected template is the one disabled in both submenus.
				_dynamicBaritem(tmps);
				_Frame._DataView.Am.Clear();

				_Frame.GridControl.ExpandAllNodes();
			}
		}


		//加载报告内容到项目
		public DelegateCommand OverrideToProject => new DelegateCommand(() =>
		{
			// Pushes the reports of this frame into the ReportBody frame given to the constructor.
			_Frame.ReportToProject(_Frame, _frameReportBody);
		});
	}

}
