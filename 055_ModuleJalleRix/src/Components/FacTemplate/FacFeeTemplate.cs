/*
 * Supplies create logic and toolbars for editing fee templates. It covers parameter trees
 * (FeeTemDeploy) with their arguments, fees (FacFee) with their sub-items, links between templates
 * and materials, and two mix-proportion toolbars. The CRUD classes build new rows whose keys come
 * from the focused row of a parent frame, so a parent row must be focused before creating.
 * Toolbars that need a parent receive its frame through their constructor. After base
 * initialization, they replace the default create or paste commands with ones that attach new or
 * pasted rows to that parent. Toolbars that override Name return a fixed string from the getter,
 * so assigning Name never changes what they report.
 */
using ZALRIZA.AppBase;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Infrastucture.Interface;
using Module.JalleRix.Common;
using AlriVik.Frame.ViewModel;
using ZALRIZA.AppBase.Common;
using Module.JalleRix.Components.Chrose;
using ZALRIZA.AppBase.FrameCore;
using static Module.JalleRix.Components.Chrose.PageParama;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.Common;
using AlriVik.Common.Attribute;
using AlriVik.Frame.Controls;
using MahApps.Metro.IconPacks;
using ZALRIZA.AppBase.Model.WandH;
using DevExpress.Xpf.Grid;
using AutoMapper;

namespace Module.JalleRix.Components.FacTemplate
{
    public class FeeTemDeployCRUD : TreeCRUD
    {
        FrameTreeViewModel<FeeTemDeploy> frame => GetComponent< FrameTreeViewModel<FeeTemDeploy>>();

        public TreeDataCore<FeeTemDeploy> _DataView => GetComponent<TreeDataCore<FeeTemDeploy>>();

        /// <summary>
        /// A new parameter copies the focused row's template type, gets a GUID-based ID and the
        /// fixed type "取费", so a row must be focused first.
        /// </summary>
        protected override ItemNode NewRow()
        {
            FeeTemDeploy data = new FeeTemDeploy()
            {
                Name = "请输入名称",
                ID = GenerateCode.GuidMumber,
                FAC_Template_Type = frame.FocusedValue.FAC_Template_Type,
                Type ="取费"
            };

            return _DataView.CreateItem(data) as ItemNode;
        }

        /// <summary>
        /// Inserts each node under its own parent; only the first node uses the requested index and
        /// the rest pass -1. Each node then goes through _Create, and the data source refreshes
        /// once, only when at least one node was given.
        /// </summary>
        public void Creates(IEnumerable<IItemViewModel> values, int index = -1)
        {
            var nodes = values.Cast<ItemNode>().ToList();
            foreach (ItemNode node in nodes)
            {
                node.Parent.InsertChild(node, index);
                index = -1;
                _Create(node);
            }

            if (nodes.Count>0)
            {
                Frame.DataSource.Refresh();
            }
        }
    }

    public class FeeItemCRUD : TreeCRUD
    {
        public TreeDataCore<FacFeeItem> _DataView => GetComponent<TreeDataCore<FacFeeItem>>();

        /// <summary>
        /// The parent fee frame comes from ToolBarFeeItem, which receives it in its constructor.
        /// </summary>
        FrameGridViewModel<FacFee> _parentFrame => GetComponent<ToolBarFeeItem>()._ParentFrame;

        /// <summary>
        /// A new sub-item is linked to the focused fee by Fee_ID and copies that fee's template ID,
        /// so a fee must be focused.
        /// </summary>
        protected override ItemNode NewRow()
        {
            FacFeeItem data = new FacFeeItem()
            {
                Name = "请输入名称",
                ID = GenerateCode.GuidMumber,
                Fee_ID = _parentFrame.FocusedValue.ID,
                FAC_Template_ID = _parentFrame.FocusedValue.FAC_Template_ID
            };

            return _DataView.CreateItem(data) as ItemNode;
        }

        /// <summary>
        /// Same flow as FeeTemDeployCRUD.Creates: first node at the given index, the others at -1,
        /// and one refresh for a non-empty batch.
        /// </summary>
        public void Creates(IEnumerable<IItemViewModel> values, int index = -1)
        {
            var nodes = values.Cast<ItemNode>().ToList();
            foreach (ItemNode node in nodes)
            {
                node.Parent.InsertChild(node, index);
                index = -1;
                _Create(node);
            }

            if (nodes.Count > 0)
            {
                Frame.DataSource.Refresh();
            }
        }

    }

    /// <summary>
    /// The parameter tree toolbar declares only the Organize operation.
    /// </summary>
    [ToolBar(Operations.Organize)]
    public class ToolBarFeeTemDeploy : TreeToolBar
    {
        FrameTreeViewModel<FeeTemDeploy> _Frame => GetComponent< FrameTreeViewModel<FeeTemDeploy>>();

        /// <summary>
        /// The getter always returns the fixed name; the setter only forwards to the base.
        /// </summary>
        public override string Name {
            get {
                return "ToolBarFeeTemDeploy";
            }
            set {
                base.Name = value;
            }
        }

        public ToolBarFeeTemDeploy(Unity.IUnityContainer Container) : base(Container)
        {
            // Relabels the inherited paste button to paste as a child level; the base constructor
            // must already have filled the dictionary entry.
            DicBarItemAttribute["UIPastCommand"].Bar.Content = "粘为下级";
        }

        private FeeTemDeployCRUD _CRUD => GetComponent<FeeTemDeployCRUD>();

        public override void ComponentInit(params object[] args)
        {
            // Base initialization runs first, so the commands assigned next replace its defaults.
            base.ComponentInit(args);
            UICopyCommand = new Prism.Commands.DelegateCommand(
                () => {
                    CopyPastManager.CopyFeeTemDeploy(Frame);
                });

            UIPastCommand = new Prism.Commands.DelegateCommand(
                () => {
                    // Pastes into the tree's data view through this toolbar's CRUD, with the
                    // focused row as the target node.
                    CopyPastManager.PastFeeTemDeploy( _Frame.DataView as TreeDataCore<FeeTemDeploy> ,  _CRUD , _Frame.FocusedRow as ItemNode );
                });


        }


    }
    /// <summary>
    /// 市场价组成
    /// </summary>
    [ToolBar(Operations.Create | Operations.Save | Operations.Remove | Operations.Copy | Operations.Past | Operations.Create1 | Operations.Delete1)]
    public class ToolBarFeeTemArgs : DataBar
    {
        /// <summary>
        /// Parameter tree frame given at construction; its focused row owns the arguments pasted or
        /// created here.
        /// </summary>
        FrameTreeViewModel<FeeTemDeploy> _FrameFeeTemDeploy;

        public override string Name {
            get {
                return "ToolBarFeeTemArgs";
            }
            set {
                base.Name = value;
            }
        }

        FrameGridViewModel<FeeTemArgs> _Frame => GetComponent<FrameGridViewModel<FeeTemArgs>>();

        public ToolBarFeeTemArgs(Unity.IUnityContainer Container, FrameTreeViewModel<FeeTemDeploy> FrameFeeTemDeploy) : base(Container)
        {
            _FrameFeeTemDeploy = FrameFeeTemDeploy;
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);


            UIPastCommand = new Prism.Commands.DelegateCommand(
                () => {
                    // Pasted arguments are attached to the focused parameter.
                    CopyPastManager.PastFeeTemArgs(Frame, _FrameFeeTemDeploy.FocusedValue);
                });
            // A new argument belongs to the focused parameter, as pasted ones do.
            UICreateCommand = new Prism.Commands.DelegateCommand(
                () => Frame.CRUD.Create(new FeeTemArgs { Deploy_ID = _FrameFeeTemDeploy.FocusedValue.ID, FAC_Template_Type = _FrameFeeTemDeploy.FocusedValue.FAC_Template_Type }));
        }


    }

    /// <summary>
    /// Template toolbar with create, save, remove and the secondary create and delete operations.
    /// </summary>
    [ToolBar(Operations.Create|Operations.Save|Operations.Remove | Operations.Create1 | Operations.Delete1)]
    public class ToolBarFACTemplate : ViewModelToolBar
    {
        public override string Name
        {
            get
            {
                // Returns this fixed name whatever is assigned.
                return "ToolBarGLBTemplate";
            }

            set
            {
                base.Name = value;
            }
        }

        public ToolBarFACTemplate(Unity.IUnityContainer Container) : base(Container)
        {

        }


        public Prism.Commands.DelegateCommand<string> SelectFACTemChanged { get; set; }

        private string _SelectTemplate;
        /// <summary>
        /// Shown in the bar as a buffer field 160 wide. Its choices come from FACTem, storing ID
        /// and displaying Name, with the source queried each time.
        /// </summary>
        [ToolBar(Operations.Buffer, "根", EditWidth = 160)]
        [MetaField(typeof(FACTem), ValueMember = "ID", DisplayMember = "Name", AlwaysQuerySource = true)]
        public string SelectTemplate
        {
            get { return _SelectTemplate; }
            set
            {
                // Equal values are ignored; no change notification is raised here.
                if (_SelectTemplate == value)
                    return;

                _SelectTemplate = value;
            }
        }


    }

    [ToolBar(Operations.Create | Operations.Save | Operations.Remove | Operations.Copy | Operations.Past | Operations.Create1 | Operations.Delete1)]
    public class ToolBarFee : DataBar
    {
        /// <summary>
        /// Template frame given at construction; its focused row owns the fees pasted or created
        /// here.
        /// </summary>
        FrameGridViewModel<FACTemplate> _parent;

        public override string Name {
            get {
                return "ToolBarFeeTemArgs";
            }
            set {
                base.Name = value;
            }
        }

        FrameGridViewModel<FacFee> _Frame => GetComponent<FrameGridViewModel<FacFee>>();

        public ToolBarFee(Unity.IUnityContainer Container, FrameGridViewModel<FACTemplate> parent) : base(Container)
        {
            _parent = parent;
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);


            UIPastCommand = new Prism.Commands.DelegateCommand(
                () => {
                    // Pasted fees are attached to the focused template.
                    CopyPastManager.PastFee(Frame, _parent.FocusedValue );
                });
            // A new fee belongs to the focused template, as pasted ones do.
            UICreateCommand = new Prism.Commands.DelegateCommand(
                () => Frame.CRUD.Create(new FacFee { Name = "请输入名称", FAC_Template_ID = _parent.FocusedValue.ID }));
        }


    }


    /// <summary>
    /// 市场价组成子项
    /// </summary>
    [ToolBar(Operations.Create | Operations.Remove| Operations.Buffer)]
    public class ToolBarFeeItem : TreeToolBar
    {
        /// <summary>
        /// Internal so FeeItemCRUD can read the parent fee frame when it builds new rows.
        /// </summary>
        internal FrameGridViewModel<FacFee> _ParentFrame;

        private FeeItemCRUD _CRUD => GetComponent<FeeItemCRUD>();

        FrameTreeViewModel<FacFeeItem> _Frame => GetComponent<FrameTreeViewModel<FacFeeItem>>();

        public override string Name
        {
            get
            {
                return "ToolBarFeeTemDeploy";
            }

            set
            {
                base.Name = value;
            }
        }

        public ToolBarFeeItem(Unity.IUnityContainer Container, FrameGridViewModel<FacFee> paent) : base(Container)
        {
            _ParentFrame = paent;
        }

        public override void ComponentInit(params object[] args)
        {
            // Only base initialization runs, so the inherited commands stay unchanged.
            base.ComponentInit(args);
        }


    }

    /// <summary>
    /// 市场价组成一三类材料关联
    /// </summary>
    [ToolBar(Operations.Create | Operations.Remove | Operations.Buffer)]
    public class ToolBarFeeTemplateMid : TreeToolBar
    {
        /// <summary>
        /// Template frame given at construction; new links take its focused row's ID.
        /// </summary>
        FrameGridViewModel<FACTemplate> _ParentFrame;
        FrameGridViewModel<FacFeeTemplateMid> _Frame => GetComponent<FrameGridViewModel<FacFeeTemplateMid>>();

        public ToolBarFeeTemplateMid(Unity.IUnityContainer Container, FrameGridViewModel<FACTemplate> paent) : base(Container)
        {
            _ParentFrame = paent;
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);

            // New links get a placeholder name and the focused template's ID, so a template must
            // be focused.
            UICreateCommand = new Prism.Commands.DelegateCommand(
                () =>
                {
                    Frame.CRUD.Create(
                        new FacFeeTemplateMid()
                        {
                            Name = "请输入名称",
                            FAC_Template_ID = _ParentFrame.FocusedValue.ID
                        });
                });
        }


    }

    [ToolBar(Operations.Operation)]
    public class ToolBarAssort : ViewModelToolBar
    {
        public override string Name
        {
            get
            {
                return "配合比";
            }

            set
            {
                base.Name = value;
            }
        }

        public ToolBarAssort(Unity.IUnityContainer Container) : base(Container)
        {
            // Placeholder text for the toolbar's search box.
            SearchTip = "请输入";
        }

        /// <summary>
        /// The four command properties are described to the bar by their attributes: label, icon,
        /// display mode and, for two of them, an ODR value. Each stays null until assigned.
        /// </summary>
        [ToolBar(Operations.Editable, DisplayName ="补充",  Kind = PackIconMaterialKind.DatabaseEdit, DisplayMode = DevExpress.Xpf.Bars.BarItemDisplayMode.ContentAndGlyph,  ODR = 100.0)]
        public Prism.Commands.DelegateCommand btn_OpenFound { get; set; }

        [ToolBar(Operations.Editable, DisplayName = "复制新建", ODR = 100.11)]
        public Prism.Commands.DelegateCommand btn_CopyCreate { get; set; }

        [ToolBar(Operations.Editable, DisplayName = "计算全部", Kind = PackIconMaterialKind.CalculagarreZont, DisplayMode = DevExpress.Xpf.Bars.BarItemDisplayMode.ContentAndGlyph)]
        public Prism.Commands.DelegateCommand btn_Calculate { get; set; }

        [ToolBar(Operations.Editable, DisplayName = "人材机去向...", Kind = PackIconMaterialKind.DirectionsFork, DisplayMode = DevExpress.Xpf.Bars.BarItemDisplayMode.ContentAndGlyph)]
        public Prism.Commands.DelegateCommand OpenRcjDestination { get; set; }
    }

    /// <summary>
    /// Detail toolbar for mix proportions with create, save, remove, copy, paste and the secondary
    /// create and delete operations; its name is fixed.
    /// </summary>
    [ToolBar(Operations.Create | Operations.Save | Operations.Remove | Operations.Copy | Operations.Past | Operations.Create1 | Operations.Delete1)]
    public class ToolBarAssortDetail : ViewModelToolBar
    {
        public override string Name
        {
            get
            {
                return "配合比明细";
            }

            set
            {
                base.Name = value;
            }
        }

        public ToolBarAssortDetail(Unity.IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }
    
    }




}
