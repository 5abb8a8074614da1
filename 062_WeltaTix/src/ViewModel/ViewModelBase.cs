using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WeltaTix.ViewModel
{
  /// <summary>
  /// Base of the dialog and view models: raises PropertyChanged for the named (or calling) property.
  /// </summary>
  public class ViewModelBase : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
