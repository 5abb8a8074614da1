using System.Windows.Controls;

namespace WeltaTix.View
{
  /// <summary>
  /// The info panel: lists the attached files of its InfoViewModel (DataContext), with the external-document commands in its context menu (each named by its command).
  /// </summary>
  public partial class InfoView : UserControl
  {
    public InfoView()
    {
      InitializeComponent();
    }
  }
}
