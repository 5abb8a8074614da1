/*
 * Wraps a TDocumentGeneratorModel for binding, showing the model's Title as Caption and giving
 * access to the model itself.
 */
using DocumentGeneratorModelUnit;
using System.ComponentModel;

namespace WeltaTix.Classes
{
  internal class DgdTemplateWrapper : INotifyPropertyChanged
  {
    private TDocumentGeneratorModel _model;
    public DgdTemplateWrapper(TDocumentGeneratorModel model)
    {
      _model = model;
    }

    public string Caption
    {
      // The title is read on every get, so it always matches the model, but nothing here raises a
      // change notification when the title changes.
      get { return _model.Title; }
    }

    public TDocumentGeneratorModel Model
    {
      get { return _model; }
    }

    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    public void NotifyChanged(string propertyName)
    {
      if (string.IsNullOrEmpty(propertyName)) throw new System.ArgumentNullException("propertyName");

      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion
  }
}
