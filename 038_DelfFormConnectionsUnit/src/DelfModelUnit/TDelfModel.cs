using Borland.Delphi;
using CYVEVIAModelUnit;
using DelfAddressUnit;
using DelfModelManagerUnit;

namespace DelfModelUnit
{
    /// <summary>
    /// The model of one form instance of a Delf package (its form id and instance number in the
    /// model manager's root): its fields are the engine's attributes under FormAddress, and the view
    /// showing it answers GetView.
    /// </summary>
    [TUnitName("DelfModelUnit")]
    public class TDelfModel : TMEPModel
    {
        /// <summary>The command a model sends its views to find the one showing it (the value: a TdvGetViewParam the view fills in).</summary>
        public const int dvGetView = 1;

        readonly string FFormId;
        readonly int FInstance;

        public TDelfModel(TDelfModelManager aModelManager, string aFormId, int aInstance)
            : base(aModelManager)
        {
            FFormId = aFormId;
            FInstance = aInstance;
        }

        public string FormId
        {
            get { return FFormId; }
        }

        public int Instance
        {
            get { return FInstance; }
        }

        public TDelfModelManager DelfModelManager
        {
            get { return (TDelfModelManager)ModelManager; }
        }

        /// <summary>The address of the form instance in the engine; its pages and fields are reached from it.</summary>
        public IDelfAddress FormAddress
        {
            get { return TDelfAddressFactory.New(DelfModelManager.PackageId, DelfModelManager.RootId, FFormId, FInstance, "", "", "", -1, "", "", true); }
        }

        /// <summary>The view showing the model (a DelfViewUnit.TDelfView); null when none does.</summary>
        public object GetView()
        {
            TdvGetViewParam Param = new TdvGetViewParam();
            NotifyViews(dvGetView, Param);
            return Param.TheView;
        }
    }
}
