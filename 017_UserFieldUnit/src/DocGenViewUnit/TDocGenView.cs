using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using DataModelTypes;
using DocumentGeneratorModelUnit;

namespace DocGenViewUnit
{
    /// <summary>
    /// The document generator's template view: the view manager shows a template (TDocumentGeneratorModel) in it (its
    /// manager's CreateView makes it), and the program's commands act on the template shown through Commands.
    /// </summary>
    [TUnitName("DocGenViewUnit")]
    public class TDocGenView : TFrame, IMEPView
    {
        internal TDocumentGeneratorModel FModel;
        internal readonly TDocGenCommands FCommands;
        internal IInterfaceList FViewObserverList;

        public TDocGenView(Component AOwner) : base(AOwner)
        {
            FViewObserverList = new TInterfaceList();
            FCommands = new TDocGenCommands(this);
        }

        /// <summary>The commands on the template shown.</summary>
        public TDocGenCommands Commands
        {
            get { return FCommands; }
        }

        void IMEPView.SetModel(object aModel, object aOptions)
        {
            FModel = (TDocumentGeneratorModel)aModel;
        }

        object IMEPView.GetModel()
        {
            return FModel;
        }

        object IMEPView.GetInstance()
        {
            return this;
        }

        /// <summary>Hands back the frame itself as the reference to free.</summary>
        public void FreeInterface(out object ObjectReference)
        {
            ObjectReference = this;
        }

        void IMEPView.Embed(TWinControl Container)
        {
            CYVEVIAViewUnit.TMEPView.Embed(this, Container);
        }

        void IMEPView.Disembed()
        {
            CYVEVIAViewUnit.TMEPView.Disembed(this);
        }

        /// <summary>The observers get the template's title as the view's.</summary>
        void IMEPView.ViewOpen()
        {
            CYVEVIAViewUnit.TMEPView.UpdateTitle(FViewObserverList, FModel.Title);
        }

        void IMEPView.ViewClose(TViewResult aViewResult)
        {
        }

        /// <summary>The commands change the template itself: nothing is left to write back.</summary>
        void IMEPView.SaveDataToModel()
        {
        }

        void IMEPView.AddObserver(IMEPViewObserver Observer)
        {
            FViewObserverList.Add(Observer);
        }

        void IMEPView.RemoveObserver(IMEPViewObserver Observer)
        {
            FViewObserverList.Remove(Observer);
        }
    }
}
