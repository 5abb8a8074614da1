/*
 * Bindable copy of a TErrorInfo's error text and explanation text.
 */
using System;
using System.ComponentModel;
using ErrorRegistrationUnit;

namespace WeltaTix.Classes
{
  public class ErrorInfo : INotifyPropertyChanged
  {
    private string _error;
    private string _explanationText;

    /// <summary>
    /// Both texts are copied here, so later changes to the TErrorInfo are not seen, and the setters
    /// do not write back to it.
    /// </summary>
    public ErrorInfo(ErrorRegistrationUnit.TErrorInfo errorInfo)
    {
      _error = errorInfo.ErrorText;
      _explanationText = errorInfo.ExplanationText;      
    }

    public string Error
    { 
      get { return _error; }
      set
      {
        // PropertyChanged is raised on every set, even when the new value equals the old one.
        _error = value; 
        NotifyChanged("Error");
      }
    }

    public string ExplanationText
    {
      get { return _explanationText; }
      set
      {
        _explanationText = value; 
        NotifyChanged("ExplanationText");
      }
    }

    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    public void NotifyChanged(string propertyName)
    {
      // Null and empty names both throw.
      if (string.IsNullOrEmpty(propertyName)) throw new System.ArgumentNullException("propertyName");

      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion
  }
}
