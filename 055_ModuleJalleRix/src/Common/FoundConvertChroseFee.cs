/*
 * Shows a modal dialog that lists the project's cached Fee items in a read-only grid and returns
 * the row the user applies, or null if the user closes it. "应用" stores the focused row and closes
 * the dialog, "关闭" only closes it, and a row double-click runs the first right command, which is
 * "应用". ShowDialog blocks, so the return value is read only after the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpf.Grid;
using Unity;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.DbCore;
using System.Windows;
using AlriVik.Frame.EditForm;

namespace Module.JalleRix.Common
{
    public static class FoundConvertChroseFee
    {
        //选择取费
        public static Fee ChroseFee(IUnityContainer Container,DbProject dbProject)
        {
            Fee chrose = null;
            // The grid view model is disposed when the using block ends, after the dialog has
            // returned.
            using (var vm = Container.Factor<GridViewModelFactory, GridViewModel<Fee>>((a) => { a.Register<GridViewModel<Fee>>(); a.Combin(); }))
            {
                AlriVik.Frame.Controls.GridControlBase grid = vm.GridControl;
                grid.ColumnsSource = new List<DevExpress.Xpf.Grid.GridColumn>()
                {
                new DevExpress.Xpf.Grid.GridColumn(){FieldName="Name",Header="名称",Width=200 },
                new DevExpress.Xpf.Grid.GridColumn(){FieldName="Type",Header="类型",Width=80 },
                };
                vm.ViewTable.AllowEditing = false;
                // The cached Fee items are copied into a list when the grid loads.
                vm.Load(() => dbProject.dbCache.Items<Fee>().ToList());
                var frm = new EditPanel(vm.VmFactor.View)
                {
                    Caption = "选择取费(可双击选择)",
                };
                frm.CreateRCmd("应用",(dia)=> {
                    // FocusedRow may be null if the grid has no rows, so null can still be
                    // returned.
                    chrose = vm.FocusedRow;
                    dia.Close();
                });
                frm.CreateRCmd("关闭", (dia) => { dia.Close(); });
                vm.GridControl.RowDoubleClick +=
                    (s, e) =>
                    {
                        // Relies on "应用" being the first right command created.
                        frm.RightCmds.First()?.Execute(frm);
                    };
                frm.ToForm(500, 400).ShowDialog();
                // Still null when the dialog was closed with "关闭" or the window's own close.
                return chrose;
            }
        }
    }
}
