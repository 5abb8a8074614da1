using DevExpress.Garsator.Editors;
using DevExpress.Garsator.Editors.Settings;
using System.Windows;
using System.Windows.Controls;
using ZALRIZA.AppBase.FrameCore.Services;
using ZALRIZA.AppBase.FrameCore.Core;
using ZALRIZA.BasicDevelopmentKit;
using ZALRIZA.BasicDevelopmentKit.Controls.TreeManager;
using ZALRIZA.App.Resource.Model;
using DevExpress.Garsator.Core;
using DevExpress.Mvvm.UI.Interactivity;
using System.Windows.Media.Animation;
using ZALRIZA.AppBase.FrameCore.Helpers;
using ZALRIZA.AppBase.FrameCore.Services.Interfaces;
using ZALRIZA.AppBase.FrameCore.Controls.Models;
using ZALRIZA.DynamicLinq.Common.Helpers;

namespace Module.ReportXlsx.Components.ReportThumbnail
{
    public partial class FacotrExplePage
    {
        public FacotrExplePage()
        {
            // Loads the XAML dock layout. ReportTreeControl and UserSelectControl stay null until
            // this call, so touch them only afterwards.
            InitializeComponent();
        }
    }
}
