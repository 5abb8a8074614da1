/*
 * Holds no logic of its own: the constructor only builds the controls that LinkManagerPage.xaml
 * declares.
 */
using System.Windows.Controls;

namespace Module.ReportXlsx.Components.ReportExcelLink
{
    /// <summary>
    /// LinkManagerPage.xaml 的交互逻辑
    /// </summary>
    public partial class LinkManagerPage : UserControl
    {
        public LinkManagerPage()
        {
            InitializeComponent();
        }
    }
}
