/*
 * Base class that gives subclasses a NotifyChanged method, which raises PropertyChanged for a
 * named property.
 */
using System;
using System.ComponentModel;

namespace WeltaTix.Classes
{
  public class BaseNotifyChange : INotifyPropertyChanged
  {
    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    public void NotifyChanged(string propertyName)
    {
      // Only null is rejected; an empty name is raised as it is.
      if (propertyName == null) throw new System.ArgumentNullException("propertyName");

      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion
  }
}
