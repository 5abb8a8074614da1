/*
 * Wires the station grid to its machines when the component starts. A child DfsMachineFrame shares
 * the parent's Am and shows only the focused station's machines, sorted by DetailCode. Each focus
 * change refreshes that list and rebinds the parameter editors to the focused station's
 * parameters. Showing the view loads the matching kind's material price into the toolbar.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using AlriVik.Frame;
using Module.JalleRix.Common;
using Module.JalleRix.Components.Chrose;
using static Module.JalleRix.Components.Chrose.PageParama;
using Module.JalleRix.Components.Universal.FlyoutConter;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;
using AlriVik.Frame.EditForm;
using AlriVik.Frame.Module;
using AlriVik.Infrastucture.Common;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using AlriVik.Frame.Controls;
using ZALRIZA.App.Resource;
using System.Windows.Controls;

namespace Module.JalleRix.Components.DFS
{
	partial class DfsStationFrame
	{
		public override void ComponentInit(params object[] args)
		{
			base.ComponentInit(args);

			MachineFrame =
				(new DfsMachineFrame(this, Module.JalleRix.Common.VmUnity.Instance.RCJD_Machine))
				.UseComponent(new ToolBarDfsMachine(Container), new GridCRUD(), ModelFactory.StaticContainer) as
					DfsMachineFrame;

			this.GridControl.AddFormatConitionto("Ratio");

			this.DataSource.SetItemFilter<DfsStation>(m =>
			{
				return m.Type == DSFType;
			});

			this.SetFocused();

			// The filter reads FocusedValue when it is evaluated, so it follows the focus only
			// after the Refresh in the focused-row handler.
			MachineFrame.DataSource.SetItemFilter<DfsMachine>(m => m.DFS_Station_ID == FocusedValue?.ID);

			MachineFrame.GridControl.AddFormatConitionto("Amount", "TotalAmout");

			FlyoutFactor.UseFlyoutCore(MachineFrame);

			Content.IsVisibleChanged += (ss, ee) =>
			 {
				 // For kinds other than these three, the toolbar is left unchanged.
				 var tool = (base.ToolBar as ToolBarStation);
				 switch (DSFType)
				 {
					 case MMMSA.Electric:
						 tool.Price = dbProject.DFSMaterialManager.ElectricRcj.Price;
						 tool.IsInputDfsPrice = true;
						 break;
					 case MMMSA.Wind:
						 tool.Price = dbProject.DFSMaterialManager.WindRcj.Price;
						 tool.IsInputDfsPrice = true;
						 break;
					 case MMMSA.Water:
						 tool.Price = dbProject.DFSMaterialManager.WaterRcj.Price;
						 tool.IsInputDfsPrice = true;
						 break;
				 }
			 };


			//显示当前事项主材
			this.Subscribe<DfsStation>(() => this.FocusedRow, e =>
			{
				MachineFrame.DataSource.Refresh();
				// Nothing to rebind when no editors were built for this kind.
				if (this.DicSpinEdit.Count == 0)
				{
					return;
				}
				foreach (var item in dbProject.dbCache.Items<DfsParameter>(m =>
				{
					return m.DFS_Station_ID == FocusedValue?.ID;
				}))
				{
					// Re-pointing Tag makes EditValue write to this station's parameter. A
					// parameter Name without an editor throws KeyNotFoundException.
					this.DicSpinEdit[item.Name].Tag = item;
					this.DicSpinEdit[item.Name].EditValue = item.Value;
				}
			});
		}

		public override void Dispose()
		{
			base.Dispose();
			// Assumes ComponentInit has run; otherwise MachineFrame is null here.
			MachineFrame.Dispose();
		}

		public class DfsMachineFrame : FrameGridViewModel<DfsMachine>
		{

			public DfsStationFrame ParentFrame { get; private set; }

			public DfsMachineFrame(DfsStationFrame dfsStation, DbDataCore dataView)
				: base(dataView)
			{
				ParentFrame = dfsStation;
				// Am is copied from the parent's data view, so both frames use the same one.
				this.DataView.Am = dfsStation.DataView.Am;
				this.DataSource.SetItemSort<DfsMachine>(m => m.DetailCode, "DetailCode", ListSortDirection.Ascending);
			}
		}
	}
}
