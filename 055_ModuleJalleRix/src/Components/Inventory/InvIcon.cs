/*
 * Pairs a string key with an untyped icon object; both are plain settable properties with no
 * further logic.
 */
using DevExpress.Mvvm.Native;
using MahApps.Metro.IconPacks;
using Microsoft.CSharp.RuntimeBinder;
using System.Reflection;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;

namespace Module.JalleRix.Components.Inventory
{
    public class InvIcon
    {
        public string Key { get; set; }

        public object Ico { get; set; }
    }
}
