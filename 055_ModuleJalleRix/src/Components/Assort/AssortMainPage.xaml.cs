namespace Module.JalleRix.Components.Assort
{
  using System.Windows.Controls;

  /// <summary>
  /// AssortMainPage.xaml 的交互逻辑
  /// </summary>
  public partial class AssortMainPage : UserControl
  {
    /// <summary>
    /// 初始化<see cref="AssortMainPage"/>类的新实例.
    /// </summary>
    public AssortMainPage()
    {
      // Loads the XAML; DockManager is null until this runs.
      this.InitializeComponent();
    }
  }
}
