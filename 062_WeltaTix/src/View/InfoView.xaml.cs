using System.Windows.Controls;

namespace WeltaTix.View
{
  /// <summary>
  /// The info panel: lists the attached files of its InfoViewModel (DataContext).
  /// </summary>
  public partial class InfoView : UserControl
  {
    public InfoView()
    {
      InitializeComponent();
    }
  }
}
