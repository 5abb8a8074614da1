using Borland.Delphi;
using DataModelTypes;

namespace AuditMvModelUnit
{
    /// <summary>
    /// A form of the open document as the view manager shows it: the model of the form's data at MvFormAddress in the
    /// document's models. Its model manager is the storage unit's TAuditMvModelManager, which makes its view.
    /// </summary>
    [TUnitName("AuditMvModelUnit")]
    public class TAuditMvModel : CYVEVIAModelUnit.TMEPModel
    {
        public TAuditMvModel(TAuditMvModelManager ModelManager, string MvFormAddress) : base(ModelManager)
        {
            this.MvFormAddress = MvFormAddress;
        }

        /// <summary>The address of the form's data in the document ("/root/years[1]/fundamentaldata/documentation-guide" ...).</summary>
        public string MvFormAddress { get; private set; }

        /// <summary>The form's data; nil while the document holds none at the address.</summary>
        public MvModelUnit.TMd GetAuditFormMd()
        {
            BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit = ((TAuditMvModelManager)ModelManager).AppStorageUnit;
            return AppStorageUnit == null ? null : AppStorageUnit.ModelManager.GetModelWithAddress(MvFormAddress);
        }
    }

    /// <summary>
    /// The forms of a storage unit as models the view manager shows (TAuditMvModel); their views are the WPF views the
    /// program's creators make (TWpfViewFactory), or the Delphi view of the forms that have a frame (TAuditMvView).
    /// </summary>
    [TUnitName("AuditMvModelUnit")]
    public class TAuditMvModelManager : TorvaVio.TMEPModelManager
    {
        /// <summary>The program's storage unit whose forms these are (the owner of the manager's storage unit).</summary>
        public BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit
        {
            get { return StorageUnit == null ? null : StorageUnit.Owner as BaseAppStorageUnit.TBaseAppStorageUnit; }
        }

        /// <summary>The model of the form at MvFormAddress.</summary>
        public TAuditMvModel GetModel(string MvFormAddress)
        {
            for (int i = 0; i < ModelsCount; i++)
            {
                TAuditMvModel Model = (TAuditMvModel)get_Models(i);
                if (Model.MvFormAddress == MvFormAddress)
                    return Model;
            }
            TAuditMvModel Result = new TAuditMvModel(this, MvFormAddress);
            AddModel(Result);
            return Result;
        }

        /// <summary>The form's WPF view (nil when no creator makes one).</summary>
        public IMEPView CreateWpfView(object Sender, IMEPModel Model, object Options)
        {
            return WpfViewFactoryUnit.TWpfViewFactory.CreateView(Model, Options, null);
        }

        /// <summary>
        /// The form's view, as the view manager asks for it: its WPF view; else, for a form that has a frame, the Delphi view
        /// that holds it (TAuditMvView); nil for any other form.
        /// </summary>
        protected internal override IMEPView CreateView(System.ComponentModel.Component AOwner, IMEPModel Model, object Options, IMEPView CurrentView)
        {
            IMEPView Result = CreateWpfView(AOwner, Model, Options);
            if (Result == null && AuditMvViewUnit.TAuditMvView.HasFrame(((TAuditMvModel)Model).GetAuditFormMd()))
                Result = new AuditMvViewUnit.TAuditMvView(AOwner);
            return Result;
        }
    }
}
