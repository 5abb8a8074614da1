/*
 * Code-behind for FacotrExplePage, whose only behavior is loading its markup-defined content
 * through InitializeComponent in the constructor.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using System.Windows;
using System.Windows.Controls;
using ZALRIZA.BasicDevelopmentKit;
using DevExpress.Xpf.Core;
using DevExpress.Mvvm.UI.Interactivity;
using System.Windows.Media.Animation;

namespace Module.ReportXlsx.Components.ReportThumbnail
{
    public partial class FacotrExplePage
    {
        public FacotrExplePage()
        {
            InitializeComponent();
        }
    }
}
