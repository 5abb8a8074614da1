/*
 * Shows the inventory catalogue as a tree grid of top-level rows and 分部分项 groups, and edits or
 * adds those groups in a modal form. The constructor loads the shared data core's buffer.
 * ComponentInit then builds the grid from a XAML template, sorts it by ODR and applies the filter.
 * Both editPanel and CreateGroupDialog build an EditPanel, pass it through definitionEditPanel to
 * restrict its fields, and show it as a dialog. Saves go through CRUD (an update) or the attached
 * InvDetailCRUD component (a new group or child).
 */
using ZALRIZA.AppBase;
using DevExpress.Data.TreeList;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Grid;
using Module.JalleRix.Common;
using Prism.Events;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Common.Attribute;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using AlriVik.Infrastucture.Common;
using static ZALRIZA.AppBase.Model.WandH.InvDetail;

namespace Module.JalleRix.Components.Inventory
{
    public class FrameTreeInvGroup : FrameTreeViewModel<InvDetail>
    {
        /// <summary>
        /// Cast with as, so this is null when DbBase is not a DbProject.
        /// </summary>
        public DbProject dbProject => DataView.DbBase as DbProject;
        TreeDataCore<InvDetail> _DataView => DataView as TreeDataCore<InvDetail>;
        /// <summary>
        /// Resolved on every access; InvPageViewModel attaches an InvGroupBar and an InvDetailCRUD
        /// through UseComponent.
        /// </summary>
        InvGroupBar _Bar => this.GetComponent<InvGroupBar>();
        InvDetailCRUD _Crud => this.GetComponent<InvDetailCRUD>();

        public FrameTreeInvGroup(DbDataCore dataView) : base(dataView)
        {
            // The buffer is loaded with a null argument at construction, before ComponentInit
            // creates the grid.
            _DataView.LoadBuffer(null);
        }


        public override void ComponentInit(params object[] args)
        {
            // The grid columns come from the InvDetail field info, and the layout comes from the
            // packed XAML template resource.
            this.GridControl = Container.CreateGrid(ModelField.GetFieldInfo(typeof(InvDetail)), "pack://application:,,,/Module.JalleRix;component/Resource/Template/Inventory/InvDetailGroup.grid.xaml");

            base.ComponentInit(args);


            this.UseMouseRightMenu();
            this.TreeViewEx.IndicatorWidth = 0;
            Untity.DefaultFormatConitionto(this.GridControl, dbProject);

            // editPanel returns at once when no row has focus, so double-clicking empty space does
            // nothing.
            this.GridControl.RowDoubleClick += delegate { editPanel(); }; //双击节点事件
            DataSource.SetItemSort<InvDetail>(m => m.ODR, "ODR", ListSortDirection.Ascending);

            // Rows at level 1 or 2 are always shown; deeper rows pass only if they are 分部分项. For
            // example, a level-3 分部分项 row is shown, while a level-3 row of another type is hidden.
            Func<InvDetail, bool> Default = f => f.Level <= 2 || f.InvType == INVType.分部分项;
            this.DataSource.SetItemFilter<InvDetail>(m => Default(m));
        }
        /// <summary>
        /// 设置默认焦点为分部分项
        /// </summary>
        public override void SetFocused(RollbackItem item =null)
        {
       
            // The passed item is not used; focus goes to the row that BufferToIItemViewModel finds
            // for type 分部分项. If the lookup returns null, null is passed on to the base.
            RollbackItem t = _DataView.BufferToIItemViewModel(m => m.InvType == INVType.分部分项)?.Item1 as RollbackItem;
            base.SetFocused(t);
        }

        /// <summary>
        /// 打开编辑面板
        /// </summary>
        void editPanel()
        {
            if (FocusedRow == null) return;

            EditIitem edit = new EditIitem();
            edit.SetValue(FocusedNode);
            // BeginEdit is paired with EndEdit on save and with CancelEdit on close.
            FocusedNode.BeginEdit();
            edit.CreateCmd("关闭", res =>
            {
                res.Close();
                FocusedNode.CancelEdit();
                this.DataSource.Refresh();
            })
            .CreateCmd("保存", res =>
            {
                res.Close();
                CRUD.Update(FocusedRow);
                FocusedNode.EndEdit();
                this.DataSource.Refresh();
            });
            var panel = EditPanel.ToEditPanel<InvDetail>(Container, edit, FocusedValue.Name);
            definitionEditPanel(panel);
            panel.ToForm(minWidth: 400, minHeight: 300).ShowDialog();
        }
        //描述编辑面板
        void definitionEditPanel(EditPanel panel)
        {
            // Walks DocumentContainer (a LayoutGroup), then its first item (a DocumentIdentPanel),
            // then its content, to collect the EditLayoutItem elements. Any other layout makes a
            // cast yield null. The InvType combo then lists every INVType except InvDetail, and
            // First throws if no InvType field exists.
            var lis = (((panel.DocumentContainer as LayoutGroup).Items[0] as DocumentIdentPanel).Content as FrameworkElement).GetElementsForType<EditLayoutItem>();
            // For the master row, only Name, Memo and InvType stay editable.
            if (FocusedValue.ID == DbProject.MasterID)
            {
                lis.ForEach(m => { if (m.FieldName != "Name" && m.FieldName != "Memo" && m.FieldName != "InvType") m.IsEnabled = false; });
            }
            (lis.First(m => m.FieldName == "InvType").Content as DevExpress.Xpf.Editors.ComboBoxEdit).ItemsSource
                = EnumUtil.ConvertTuple(typeof(INVType), typeof(INVType)).Select(x => new j<object, string>(x.Item1, x.Item2)).Where(m => (INVType)m.Code != INVType.InvDetail);
        }

        public void CreateGroupDialog(ItemNode parent)
        {
            InvDetail item = new InvDetail()
            {
                ID = GenerateCode.GuidMumber,
                GroupType = "建筑工程",
                JianAnFeiLei = "建筑",
                GongChengYiMin = "工程部分",
                Name = "请输入名称",
                InvType = INVType.分部分项
            };
            // The node is only wrapped here. It is handed to the CRUD component on save, so Close
            // discards it.
            ItemNode group =  _DataView.CreateItem(item) as ItemNode;

            EditIitem edit = new EditIitem();
            edit.SetValue(group);
            edit.CreateCmd("关闭", res =>
            {
                res.Close();
            })
            .CreateCmd("保存", res =>
            {
                res.Close();

                // A null parent makes a top-level group; otherwise the new node becomes a child of
                // parent.
                if (parent == null)
                {
                    _Crud.CreateGroup(group);
                }
                else
                {
                    _Crud.CreateChild(parent, group);
                }
            });

            var panel = EditPanel.ToEditPanel<InvDetail>(Container, edit, FocusedValue.Name);
            definitionEditPanel(panel);
            panel.ToForm(minWidth: 400, minHeight: 300).ShowDialog();
        }
        public override void Refresh()
        {
            DataSource.Refresh();
            // After a refresh, the focused node and all of its descendants are expanded.
            if (TreeViewEx.FocusedNode != null) (TreeViewEx.FocusedNode as TreeListNodeBase).ExpandAll();
        }
    }
}
