/*
 * Shows the inventory detail rows that belong to whichever group node is focused in a separate
 * InvGroup frame, as an auto-expanded tree sorted by ODR. ComponentInit wires everything together.
 * It subscribes to InvGroup's focused row, and each change sets FousedInvGcXm, which refreshes the
 * data source so IsItemVisible filters against the new node. Selection changes push the sums of
 * amount, price and total to the shell message. InvGroup must be assigned before ComponentInit
 * runs, because it is dereferenced there and its toolbar gets a back-reference to this frame.
 */
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.TreeList;
using DevExpress.Mvvm;
using DevExpress.Xpf.Grid;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using Color = System.Windows.Media.Color;

namespace Module.JalleRix.Components.Inventory;

public class FrameTreeInvDetail : FrameTreeViewModel<InvDetail>
{
    private InvDetailChangeFormula _InvDetailChangeFormula;

    public InvDetailReference _InvDetailReference;
    public InvDetailItemNumber _InvDetailItemNumber;
    private ItemNode _FousedInvGcXm;
    private EditValuePageViewModel<ProjectConfig> _ProjectConfigVM;

    public DbProject dbProject => DataView.DbBase as DbProject;

    public FrameViewCore InvGroup { get; set; }

    public FindReferencePageViewModel VmFindReferencePage { get; set; }

    public InvDetailCRUD _CRUD => this.GetComponent<InvDetailCRUD>();

    public ItemNode FousedInvGcXm
    {
        get => _FousedInvGcXm;
        set
        {
            // Null or repeated values are ignored, so losing group focus keeps the last filter
            // instead of emptying the tree.
            if (value == null || _FousedInvGcXm == value) return;
            SetProperty(ref _FousedInvGcXm, value);
            // Refresh runs after the field is stored, so IsItemVisible reads the new node.
            // Expanding afterwards reopens the rebuilt tree.
            DataSource.Refresh();
            GridControl.ExpandAllNodes();

            var invd = _FousedInvGcXm.ItemValue<InvDetail>();

            // 判断是否清单为　安装　科目
            bool Nt()
            {
                return invd.JianAnFeiLei == "安装";
            }

            // The four drive and fixture columns show only when the focused node's JianAnFeiLei
            // matches the value tested in Nt. They are hidden for any other value.
            GridControl.Columns["DrivePrice"].Visible = Nt();
            GridControl.Columns["DriveTotal"].Visible = Nt();

            GridControl.Columns["FixturePrice"].Visible = Nt();
            GridControl.Columns["FixtureTotal"].Visible = Nt();
        }
    }


    /// <summary>
    /// Built on first access from the option-edit XAML template and cached in _ProjectConfigVM.
    /// </summary>
    public EditValuePageViewModel<ProjectConfig> ProjectConfigVM => _ProjectConfigVM ?? (_ProjectConfigVM =
                                                                        Container.PConfigFactorCombin<EditValuePageViewModel<ProjectConfig>, ProjectConfig>(
                                                                        AppDir.ResourceMVUriTemplate + "Options/InvDetail.option.edit.xaml"));

    void InitProjectConfigVM()
    {
        ProjectConfigVM.EditValue.SetValue(dbProject.PConfig);
    }

    public FrameTreeInvDetail(DbDataCore dataView) : base(dataView)
    {
    }

    /// <summary>
    /// Created lazily over DataView.DataBuffer and reused after that.
    /// </summary>
    public override SourceCollection<object>.SourceView DataSource => _DataSource ??
                                                                      (_DataSource = new SourceTreeView(this,
                                                                          DataView.DataBuffer));

    public override void ComponentInit(params object[] args)
    {
        base.ComponentInit(args);

        TreeViewEx.AutoExpandAllNodes = true;

        InitProjectConfigVM();
        Untity.DefaultFormatConitionto(GridControl, dbProject);

        _InvDetailChangeFormula = new InvDetailChangeFormula(this);
        _InvDetailReference = new InvDetailReference(this);
        _InvDetailItemNumber = new InvDetailItemNumber(this);


        GridControl.SelectionChanged += (s, e) => NotifyFrameMsg();

        FrameViewCoreExpress.UseMouseRightMenu(this);
        GridControl.RowDoubleClick += (s, e) =>
        {
            // Toggles the focused node's whole subtree: collapses all if it is open, otherwise
            // expands all.
            if (TreeViewEx.FocusedNode.IsExpanded)
                TreeViewEx.FocusedNode.CollapseAll();
            else
                TreeViewEx.FocusedNode.ExpandAll();
        };

        ///子材料和定额的引用
        VmFindReferencePage = new FindReferencePageViewModel(new TreeDataCore<InvDetail>("查找清单引用", false), this)
            .UseComponent(Container) as FindReferencePageViewModel;

        // Until a group node is focused, this filter hides every row.
        DataSource.SetItemFilter<InvDetail>(IsItemVisible);
        DataSource.SetItemSort<InvDetail>(m => m.ODR, name: "ODR");

        // Each change of the group frame's focused row retargets this tree and clears this frame's
        // focused row.
        InvGroup.Subscribe<ItemNode>(() => InvGroup.FocusedRow, e =>
        {
            var itemNode = (ItemNode)InvGroup.FocusedRow;
            FousedInvGcXm = itemNode;
            SetFocused(null);
        });


        (InvGroup.ToolBar as InvGroupBar)._InvDetailFrameTree = this;
    }

    /// <summary>
    /// Sets the focused node's IsAmountPercent to the opposite of the given row's flag inside a
    /// begin/end edit, then recalculates that row through DbProjectUpdate. Does nothing when no
    /// node is focused.
    /// </summary>
    public void SetAmountPercent(InvDetail row = null)
    {
        if (FocusedNode == null)
            return;
        FocusedNode.BeginEdit();
        FocusedNode.SetValue(() => FocusedValue.IsAmountPercent, !row.IsAmountPercent);
        FocusedNode.EndEdit();
        DbProjectUpdate.UpdateCalculateItem(dbProject, row);
    }

    /// <summary>
    /// Flips the focused row's own IsAmountPercent and saves it through CRUD.Update, without the
    /// project recalculation done by the overload above.
    /// </summary>
    public void SetAmountPercent()
    {
        FocusedRow.SetValue(() => FocusedValue.IsAmountPercent, !FocusedValue.IsAmountPercent);
        CRUD.Update(FocusedRow);
    }


    #region 重写界面方法

    public override void Refresh() => DataSource.Refresh();

    public void find_Reference_child()
    {
        var invManPage = Common.VmUnity.Instance.InvManPageViewModel.View as InvManPage;
        // Docks the reference page as a tab titled with the focused row's name, then loads that
        // row's references into it.
        Untity.AddTabelGroupItem("VmFindReferencePage", invManPage.DockManager, invManPage.tabbedGroup1,
            VmFindReferencePage.Content, "「" + FocusedValue.Name + "」的引用");
        VmFindReferencePage.LoadSource(FocusedValue);
    }

    public void NotifyFrameMsg()
    {
        // select is a deferred query, so each Sum and the Count enumerate the selection again.
        // Example: two rows with amounts 2 and 3 and totals 10 and 15 give 数量:5, 合价:25, 选择:2.
        var select = SelectedItems.Cast<ItemNode>().Select(m => (InvDetail) m.Value);
        var sumamount = select.Sum(m => m.Amount);
        var sumprice = select.Sum(m => m.Price);
        var sumtotal = select.Sum(m => m.Total);
        BaseShellIUnity.NotifyFrameMsg($"数量:{sumamount}   单价:{sumprice}   合价:{sumtotal}   选择:{select.Count()}");
    }

    #endregion

    #region Helper Method

    /// <summary>
    ///     显示可见性
    ///     可见选择的item和本身item
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    private bool IsItemVisible(InvDetail item)
    {
        // With no focused group the ID array is empty, so Contains fails and && short-circuits
        // before FousedInvGcXm.ID is read.
        var ids = FousedInvGcXm?.FlattenValue<InvDetail>().Select(m => m.ID).ToArray() ?? new string[0];
        // A row shows when its ID or its PID is among the flattened IDs. Example: with IDs A and
        // B, rows A and B and any row whose PID is A or B show, except the focused node itself.
        return (ids.Contains(item.ID) || ids.Contains(item.PID)) && item.ID != FousedInvGcXm.ID;
    }

    #endregion
}
