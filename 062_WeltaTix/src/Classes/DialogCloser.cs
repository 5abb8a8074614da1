/*
 * Attached property that closes a window from a binding: each change of DialogResult on a Window
 * is copied to that window's DialogResult.
 */
using System.Windows;

namespace WeltaTix.Classes
{
  public static class DialogCloser
  {
    public static readonly DependencyProperty DialogResultProperty =
        DependencyProperty.RegisterAttached(
            "DialogResult",
            typeof(bool?),
            typeof(DialogCloser),
            new PropertyMetadata(DialogResultChanged));

    private static void DialogResultChanged(
        DependencyObject d,
        DependencyPropertyChangedEventArgs e)
    {
      var window = d as Window;
      // On elements that are not windows the value is ignored. WPF lets DialogResult be set only
      // on a window opened with ShowDialog.
      if (window != null)
        window.DialogResult = e.NewValue as bool?;
    }
    public static void SetDialogResult(Window target, bool? value)
    {
      target.SetValue(DialogResultProperty, value);
    }
  }
}
