using System;
using System.Windows;

namespace WeltaTix.View
{
  /// <summary>
  /// The log window: lists the lines of its LoggViewModel (DataContext), which stops collecting
  /// when the window closes.
  /// </summary>
  public partial class LoggView : Window
  {
    public LoggView()
    {
      InitializeComponent();
    }

    private void LoggView_Closed(object sender, EventArgs e)
    {
      IDisposable model = DataContext as IDisposable;
      if (model != null)
        model.Dispose();
    }
  }
}
