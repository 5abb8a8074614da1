using AlriVik.Frame.ViewModel;
using DevExpress.Xpf.Docking.Base;
using ZALRIZA.AppBase.DataStation;
using Prism.Commands;
using DevExpress.Mvvm;
using DevExpress.Xpf.Ribbon;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.Controls;
using ZALRIZA.AppBase.Component;
using ZALRIZA.AppBase.DataView;
using DevExpress.Mvvm.Native;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Ext;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Common.Calculate;

using Unity;
using DevExpress.Xpf.Bars;
using MahApps.Metro.IconPacks;
using System.Windows;
using AlriVik.Frame;
using AlriVik.Frame.Common;
using Module.JalleRix.Common;
using Module.JalleRix.Components.Universal;
using Module.JalleRix.Components.Universal.FlyoutConter;

using Module.JalleRix.Components.FetchFee;
using Module.JalleRix.Components.Chrose;

namespace Module.JalleRix.Components.Semi
{
}
