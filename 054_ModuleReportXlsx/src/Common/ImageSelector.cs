/*
 * Picks tree-list node icons: a plain file icon for non-report nodes and a green drawing for
 * report nodes. Both images are built once in the constructor and shared by every row.
 */
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;
using MahApps.Metro.IconPacks;
using System.Windows.Media;
using ZALRIZA.App.Resource.Images;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Infrastucture.Common;
using AlriVik.Resource;

namespace Module.ReportXlsx.Common
{
    public class ImageSelector : TreeListNodeImageSelector
    {
        public ImageSource Img1;
        public ImageSource Img2;

        public ImageSelector(Brush brush)
        {
            Img1 = PackIconMaterialKind.File.ToBitmapSource(null);
            var disline = XmlUtil.ResourceDictionaryFromUri<DrawingImage>("pack://application:,,,/ZALRIZA.App.Resource;component/Images/Svgs.xaml", nameof(ZyIconKind.Microsoft_Excel_Image));
            // The drawing is looked up by key in a shared resource dictionary and tinted green.
            Img2 = disline.ToBitmapSource(SolidColor.Green);
        }
        public override ImageSource Select(TreeListRowData rowData)
        {
            var x = true;
            var node = rowData.Row as ZALRIZA.AppBase.DataView.ItemNode;
            // Each row is expected to be an ItemNode. A ReportBody or FReportBody value decides by
            // its IsReport, and any other value keeps the default true, so it gets Img2.
            if (node.Value is ReportBody body)
            {
                x = body.IsReport;
            }
            else
            {
                if (node.Value is ZALRIZA.AppBase.Model.FactorSetting.FReportBody body1)
                {
                    x = body1.IsReport;
                }
            }

            if (!x)
            {
                return Img1;
            }
            else
            {
                return Img2;
            }
        }
    }
}
