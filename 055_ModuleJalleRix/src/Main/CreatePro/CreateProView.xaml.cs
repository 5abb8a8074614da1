/*
 * The constructor only runs InitializeComponent, so every section of the view is declared in XAML.
 */
using System.Windows.Controls;

namespace Module.JalleRix.Main.CreatePro
{
    /// <summary>
    /// 新建项目页：项目设置、项目信息、编制模板、取费模板
    /// </summary>
    public partial class CreateProView : UserControl
    {
        public CreateProView()
        {
            InitializeComponent();
        }
    }
}
