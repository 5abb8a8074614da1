/*
 * Provides the create and delete rules for the report-group and report-template grid shown by the
 * group dialog. A new row is an instance of the view's data type with a placeholder name, and
 * CanDelete allows deletion by type.
 */
using Module.ReportXlsx.Common;
using System;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;

namespace Module.ReportXlsx.Components.ReportTree
{
    /// <summary>
    /// 报表组/报表模板 CRUD
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class RepTemplateGroupCRUD<T> : GridCRUD where T : AModel, new()
    {
        public FrameGridViewModel<T> _Frame => Frame as FrameGridViewModel<T>;
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
        }

        protected override RollbackItem NewRow()
        {
            // The data type is created at run time and assigned through dynamic, so it must have a
            // writable Name.
            dynamic newRow = Activator.CreateInstance(DataView.DataType);
            newRow.Name = "请输入名称";
            return ModalToIitem(newRow);
        }



        public override bool CanDelete(object item)
        {
            // Nothing can be deleted while no row has focus.
            if (Frame.FocusedRow == null)
            {
                return false;
            }

            if (typeof(T) == typeof(ReportGroup))
            {
                // A ReportGroup can be deleted unless it is the master group identified by
                // DbProject.MasterID.
                return _Frame.FocusedValue.ID != ZALRIZA.AppBase.DbCore.DbProject.MasterID;
            }
            else if (typeof(T) == typeof(FReportTemplate))
            {
                // FReportTemplate rows can be deleted only when the user is the report
                // manager; any other type cannot be deleted.
                return EReportUnity.Instance.IsRptManager;
            }
            return false;
        }


    }
}
