/*
 * Master grid of assorts that exposes the project database. NewAssortFromFound opens the
 * foundation picker in a dialog. Apply turns the selection into a new assort: it registers each
 * detail code with the project, assigns a new ID, remaps the details to that ID, generates convert
 * items, creates the row, and then runs convert and a single-assort calculation. The dialog stays
 * open, so Apply can insert the same data repeatedly.
 */
using System.Linq;
using System.Collections.Generic;
using Prism.Regions;
using Prism.Unity;
using Unity;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.ViewModel;
using System.Windows;
using DevExpress.Xpf.Grid;
using Module.JalleRix.Components.Universal.FlyoutConter;
using AlriVik.Frame.Controls;
using System.Windows.Controls;
using System;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using MahApps.Metro.IconPacks;
using ZY;
using Module.JalleRix.Common;
using AlriVik.Frame.EditForm;
using Prism.Mvvm;
using Prism.Commands;
using ZALRIZA.Undo;

namespace Module.JalleRix.Components.Assort
{
    public class ProjAssortGridFrame : FrameGridViewModel<ProjAssort>
    {
        public DbProject dbProject => DataView.DbBase as DbProject;

        public ToolBarAssort _Bar => ToolBar as ToolBarAssort;

        public ProjAssortGridFrame(DbDataCore dataView) : base(dataView)
        {

        }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            Config.Caption = "配合比";
            IndicatorMessage = $"无数据，用到的数据软件会自动添加\r补充数据请点击「从定额库补充」按钮！";
        }

        public void NewAssortFromFound() {
            // The picker view model is disposed once ShowDialog returns.
            using (AssortFoundPageViewModel vm = VmUnityFactor.NewAssortFoundPageViewModel) {
                EditPanel editFrom = new EditPanel(vm.View) {
                    Caption = "选择混凝土"
                };
                editFrom.CreateLCmd("小提示：选中数据后，点击 应用 可以重复插入数据！", dia => { });

                editFrom.CreateRCmd("应用", dia => {
                    var data = vm.GetChroseData();
                    if (data == null)
                        return;

                    data.ProjAssortDetail.ForEach(m => {
                        // Each detail code is inserted into the project before the details are
                        // remapped.
                        this.dbProject.ConvertDbFoundAdv.InsertMMMARow(m.DetailCode, m);
                    });

                    // A fresh ID on every Apply keeps repeated inserts of the same selection
                    // distinct.
                    data.ID = DataView.DbBase.NewID<ProjAssort>();
                    data.ProjAssortDetail = DataView.DbBase.Map<List<ProjAssortDetail>>(data.ProjAssortDetail.AsQueryable()).ToList();
                    data.ProjAssortDetail.ForEach(m => m.ASS_Assort_ID = data.ID);

                    data.AssortConvertItems = dbProject.AssortConvertManager.GenForAssort(data.ID);

                    this.CRUD.Create(data);

                    dbProject.AssortConvertManager.Convert(data, dbProject, null);
                    dbProject.Calculates.Assort_Single(data);
                });

                editFrom.CreateRCmd("应用并关闭", dia => {
                    // RightCmds[0] is "应用" only because it is created first; changing the order of
                    // the CreateRCmd calls would change what this runs.
                    editFrom.RightCmds[0].Execute(null);
                    dia.Close();
                });
                editFrom.CreateRCmd("关闭", dia => {
                    dia.Close();
                });

                editFrom.ToForm(height: 700).ShowDialog();
            }
        }
    }
}
