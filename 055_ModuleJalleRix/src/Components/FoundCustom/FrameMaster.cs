/*
 * Master grid of FCFoundation records with a detail grid, tied to the foundation tree frame given
 * at construction. It reuses the tree view's Am and refreshes itself whenever the tree's focused
 * row changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Layout;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;

namespace Module.JalleRix.Components.FoundCustom
{
    public class FrameMaster : MasterDetailFrame<FCFoundation, FCFoundationDetail>
    {
        public FrameFCFoundationTree ParentFrame { get; private set; }

        public FrameMaster(FrameFCFoundationTree ParentFrame)
            : base(Common.VmUnity.Instance.FCFoundationData, new GridDataCore<FCFoundationDetail>("自编定额明细", DbFoundCustom.Instance, true))
        {
            this.ParentFrame = ParentFrame;
            DataView.Am = ParentFrame.DataView.Am;
        }

        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // Refresh re-runs the item filter keyed on the tree's focus, and SetFocused then moves
            // focus within the new rows.
            this.ParentFrame.Subscribe<object>(() => ParentFrame.FocusedRow, (e) =>
            {
                this.DataSource.Refresh();
                this.SetFocused();
            });

        }

    }
}
