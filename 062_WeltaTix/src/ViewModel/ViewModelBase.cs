using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace WeltaTix.ViewModel
{
  /// <summary>
  /// Base of the dialog and view models: raises PropertyChanged for the named (or calling) property.
  /// A view model of a form's model keeps it in ModelBase (the model and its read-only flag).
  /// </summary>
  public class ViewModelBase : INotifyPropertyChanged
  {
    public event PropertyChangedEventHandler PropertyChanged;

    public WeltaTix.Model.TMdBase ModelBase { get; set; }

    /// <summary>The form's model (nil without a ModelBase).</summary>
    public MvModelUnit.TMd Model
    {
      get { return ModelBase != null ? ModelBase.Model : null; }
    }

    /// <summary>The document the form's model belongs to (nil without a model or outside a document).</summary>
    public AuditStorageUnit.TAuditStorageUnit AuditStorageUnitFromModel
    {
      get { return MvUtilsUnit.TMvUtil.GetAppStorageUnitFromModel(Model) as AuditStorageUnit.TAuditStorageUnit; }
    }

    /// <summary>True while the form's model is read-only.</summary>
    public bool IsLocked
    {
      get { return ModelBase != null && ModelBase.ReadOnly; }
    }

    protected void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
  }
}
