/*
 * Provides a generic group toolbar whose create, move-up and move-down commands all go through the
 * frame's RepTemplateGroupCRUD component. Each focus change on the frame raises FocusedRowNotNull.
 * Both move commands observe that property, so their enabled state is checked again whenever the
 * focus moves.
 */
using Module.ReportXlsx.Common;
using Prism.Commands;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using AlriVik.Frame.ViewModel;
using Unity;
using Unity.Resolution;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame;

namespace Module.ReportXlsx.Components.ReportTree
{
    [ToolBar(Operations.Group, ODR = 1000)]
    public class ReportGroupToolBar<T> : DataBar where T : AModel, new()
    {
        /// <summary>
        /// Looked up from the frame's components on every access rather than cached.
        /// </summary>
        protected RepTemplateGroupCRUD<T> _Crud => this.GetComponent<RepTemplateGroupCRUD<T>>();
        public ReportGroupToolBar(IUnityContainer Container) : base(Container)
        {
            SearchTip = "请输入";
        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            UICreateCommand = new DelegateCommand(() =>
             {
                 _Crud.Create();
             });
            // Raising FocusedRowNotNull here is what makes the Up and Down commands re-query
            // GridIODRSort after a focus change.
            Frame.Subscribe(() => Frame.FocusedRow, e =>
             {
                 RaisePropertyChanged(nameof(FocusedRowNotNull));
             });
        }
        /// <summary>
        /// The getter builds a new command on each read. The move runs through the CRUD first, and
        /// FocusedRowChanged is called after it.
        /// </summary>
        [ToolBar(Operations.Edit, "上移", ODR = 1000)]
        public DelegateCommand UpCommand => new DelegateCommand(() =>
        {
            _Crud.OdrdeUp();
            FocusedRowChanged();
        }, () => _Crud.GridIODRSort.CanOdrdeUp())
            .ObservesProperty(() => FocusedRowNotNull);

        [ToolBar(Operations.Edit, "下移", ODR = 1000)]
        public DelegateCommand DownCommand => new DelegateCommand(() =>
        {
            _Crud.OdrdeDown();
            FocusedRowChanged();
        }, () => _Crud.GridIODRSort.CanOdrdeDown())
            .ObservesProperty(() => FocusedRowNotNull);
    }
}
