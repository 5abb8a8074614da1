/*
 * Declares static fields on nested classes of two partial classes, one public and one internal.
 * Each field is typed by the nested class that declares it.
 */
namespace DelphiNotifyPropertyChangedUnit
{
  public partial class TDelphiNotifyPropertyChanged
  {
    public partial class TDelphiNotifyPropertyChangedMeta
    {
      public static TDelphiNotifyPropertyChangedMeta NotifyPropertyChangedMeta;
    }
  }

  internal partial class TPropertyChangedEventObserver
  {
    public partial class TPropertyChangedEventObserverMeta
    {
      public static TPropertyChangedEventObserverMeta PropertyChangedEventObserverMeta;
    }
  }
}
