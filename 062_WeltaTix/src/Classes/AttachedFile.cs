/*
 * Wraps a TAttachedFile for data binding, exposing its Description with change notification and
 * ordering wrappers by that description.
 */
using System.ComponentModel;

namespace WeltaTix.Classes
{
  public class AttachedFile : INotifyPropertyChanged, System.IComparable
  {
    readonly AttachedFileExtenderUnit.TAttachedFile _attachedFile;
    public AttachedFile(AttachedFileExtenderUnit.TAttachedFile attachedFile)
    {
      _attachedFile = attachedFile;
    }

    public AttachedFileExtenderUnit.TAttachedFile _AttachedFile
    {
      get { return _attachedFile; }
    }

    public string Description
    {
      get { return _attachedFile.Description; }
      // The value is stored on the wrapped TAttachedFile, so anyone holding that object sees the
      // change.
      set
      {
        _attachedFile.Description = value;
        NotifyChanged("Description");
      }
    }

    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    public void NotifyChanged(string propertyName)
    {
      // Both null and empty names are rejected.
      if (string.IsNullOrEmpty(propertyName)) throw new System.ArgumentNullException("propertyName");

      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    #region IComparable

    public int CompareTo(object obj)
    {
      // obj is cast to AttachedFile, so another type throws InvalidCastException, and a null obj
      // or a null Description throws NullReferenceException.
      return Description.CompareTo(((AttachedFile)obj).Description);
    }

    #endregion
  }
}
