/*
 * Extends the report toolbar for project reports with a template selector, a clear-all command, a
 * group manager and a link-manager command. Selecting a template records it in EReportUnity. It
 * then reloads the frame's buffer with that template's ReportBody items ordered by ODR and expands
 * every node. The dynamic bar items are rebuilt from the cached ReportGroup list after init, after
 * the group dialog closes and after each selection.
 */
using Module.ReportXlsx.Common;
using Module.ReportXlsx.Components.ReportExcelLink;
using Prism.Commands;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;
using Unity;
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ReportBody = ZALRIZA.AppBase.Model.ReportBody;
using ReportGroup = ZALRIZA.AppBase.Model.ReportGroup;


namespace Module.ReportXlsx.Components.ReportTree
{
    [ToolBar(Operations.Clear, ODR = 1000)]
    public class ToolBarProjectReportTree : ToolBarReportAModelBase<ReportBody>
    {
        public ToolBarProjectReportTree(IUnityContainer Container) : base(Container)
        {
            // Moves the remove-all command to another view and renames it, then calls Update.
            DicBarItemAttribute[nameof(UIRemoveAllCommand)].ToolBarAttribute.AttachWho = AttachType.Attach_OtherView;
            DicBarItemAttribute[nameof(UIRemoveAllCommand)].ToolBarAttribute.DisplayName = $"清除工程报表";
            Update();
        }
        /// <summary>
        /// Pairs each cached ReportGroup's Name with the group itself as AModel. This is the input
        /// used to rebuild the dynamic bar items.
        /// </summary>
        IEnumerable<(string, AModel)> tmps => Frame.DataView.dbCache.Items<ReportGroup>().Select(f => (f.Name, ((AModel)f)));
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // Assigning the first cached group's ID runs the setter, which loads that template's
            // reports. With no groups the value is null, and the setter returns early if nothing
            // was selected before.
            SelectTemplate = Frame.DataView.dbCache.Items<ReportGroup>().FirstOrDefault()?.ID;
            _dynamicBaritem(tmps);
            UIRemoveAllCommand = new DelegateCommand(() =>
             {
                 // Removes every row in the data source, not just the focused one, yet the command
                 // is enabled only while a row is focused.
                 _Crud.Removes(_Frame.DataSource.Cast<RollbackItem>().ToList(), true);
             }, () => Frame.FocusedRow != null).ObservesProperty(() => FocusedRowNotNull);

            GroupManagerCommand = new DelegateCommand(() =>
            {
                FrameReportAModelBase<ReportBody>.TemplateGroupDialog<ReportGroup>(Container);
                // The groups may have changed in the dialog, so the bar items are rebuilt
                // afterwards.
                _dynamicBaritem(tmps);
            });

            ExportExcelLink = new DelegateCommand(() =>
            {
                LinkManagerViewModel.ShowLinkManager(Container);
            }, () => FocusedRowNotNull).ObservesProperty(() => FocusedRowNotNull);
        }

        [ToolBar(Operations.Edit, EditWidth = 260, AttachWho = AttachType.Ribbon_ItemValue, ODR = 1000)]
        [MetaField(typeof(ReportGroup), ValueMember = "ID", DisplayMember = "Name", AlwaysQuerySource = true)]
        public override String SelectTemplate
        {
            get => _SelectTemplate;
            set
            {
                // Setting the same ID again skips the reload and the template registration.
                if (_SelectTemplate == value) return;
                SetProperty(ref _SelectTemplate, value);
                EReportUnity.Instance.SetCurrentTemplate(value);
                // DeferRefresh batches the clear and load, so the view refreshes once when the
                // using block ends.
                using (_Frame.DataSource.DeferRefresh())
                {
                    // Only reports whose Template_ID matches the new ID are kept, sorted by ODR so
                    // the tree shows them in stored order.
                    var items = _Frame.DataView.dbCache.Items<ReportBody>().Where(m => m.Template_ID == value).Select(item => item).OrderBy(m => m.ODR).ToList();
                    _Frame._DataView.DataBuffer.Clear();
                    _Frame._DataView.LoadBuffer(items);
                }
                _dynamicBaritem(tmps);
                _Frame._DataView.Am.Clear();
                _Frame.GridControl.ExpandAllNodes();
            }
        }

        public DelegateCommand ExportExcelLink { get; set; }
    }
}
