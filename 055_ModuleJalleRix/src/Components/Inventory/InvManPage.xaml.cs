/*
 * Hosts the DockManager layout of the inventory page using two in-memory streams. DelayNotify
 * writes the current layout into ms_temp, and RestoreLayoutFromXml reloads the layout from
 * ms_orogin.
 */
using System;
using System.IO;
using System.Reactive.Linq;

using System.Windows;
using System.Windows.Controls;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Infrastucture;
using AlriVik.Infrastucture.Utility;
using Prism.Events;
using DevExpress.Mvvm.Native;
using DevExpress.Xpf.Bars;
using Newtonsoft.Json.Linq;
using ZALRIZA.App.Resource;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.LayoutControl;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// 分部分项清单界面
    /// <para>
    /// 必须有以下控件及命名</para>
    /// <para>
    /// DockManager整体界面
    /// </para>
    /// </summary>
    public partial class InvManPage : UserControl
    {
        DelayNotify delayNotify;
        /// <summary>
        /// Created on first access with a 100 ms delay. Its callback snapshots the current layout
        /// into ms_temp, and any exception from saving is swallowed.
        /// </summary>
        public DelayNotify DelayNotify => delayNotify ?? (delayNotify = new DelayNotify(TimeSpan.FromMilliseconds(100), true, () =>
        {
            try
            {
                // Truncating first keeps a shorter layout from leaving stale bytes of an earlier
                // save at the end.
                ms_temp.SetLength(0);
                DockManager.SaveLayoutToStream(ms_temp);
            }
            catch { }
        }));
        MemoryStream ms_temp = new MemoryStream();
        MemoryStream ms_orogin = new MemoryStream();
        public InvManPage()
        {
            InitializeComponent();
        }

        public void RestoreLayoutFromXml()
        {
            try
            {
                // Rewinding is required because reading starts at the current position. A failed
                // restore is ignored and the existing layout stays as it is.
                ms_orogin.Seek(0, System.IO.SeekOrigin.Begin);
                DockManager.RestoreLayoutFromStream(ms_orogin);
            }
            catch
            {

            }
        }
    }
}
