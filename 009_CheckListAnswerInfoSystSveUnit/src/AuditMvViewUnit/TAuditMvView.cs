using System;
using System.Collections.Generic;
using System.ComponentModel;
using Borland.Delphi;
using Borland.Vcl;
using DataModelTypes;

namespace AuditMvViewUnit
{
    /// <summary>
    /// The Delphi view of a form of the open document (TAuditMvModel) that has a frame: the view manager shows the form in
    /// it (TAuditMvModelManager.CreateView makes it where no WPF view is made). It fills the content frame and holds the
    /// form's frame (an IAuditViewGui), which shows the form's model from when the view opens until it closes.
    /// </summary>
    [TUnitName("AuditMvViewUnit")]
    public class TAuditMvView : TFrame, IMEPView
    {
        /// <summary>The frame of each form model class that has one.</summary>
        static readonly Dictionary<Type, Func<Component, TFrame>> FFrames = new Dictionary<Type, Func<Component, TFrame>>
        {
            { typeof(MvPlanningUnit.TMvPlanningMemoModel), Owner => new MvPlanning_PlanningMemoViewUnit.TMvPlanning_PlanningMemoFrame(Owner) },
            { typeof(MvPlanningUnit.TMvReevaluationPlanningModel), Owner => new MvPlanning_ReevaluationViewUnit.TMvPlanning_ReevaluationFrame(Owner) },
            { typeof(MvPlanningUnit.TMvEventsAndObservationsPlanningModel), Owner => new MvPlanning_EventsAndObservationsPlanningViewUnit.TMvPlanning_EventsAndObservationsPlanningFrame(Owner) },
            { typeof(MvCompanyDescriptionUnit.TMvRelatedPartiesModel), Owner => new MvRelatedPartiesViewUnit.TMvRelatedPartiesFrame(Owner) },
            { typeof(MvCompanyDescriptionUnit.TMvUnderstandingTheClientModel), Owner => new MvUnderstandingTheClientViewUnit.TMvUnderstandingTheClientFrame(Owner) },
        };

        internal AuditMvModelUnit.TAuditMvModel FModel;
        internal TAuditMvViewOptions FOptions;
        internal IInterfaceList FViewObserverList;
        internal IAuditViewGui FGui;

        public TAuditMvView(Component AOwner) : base(AOwner)
        {
            FViewObserverList = new TInterfaceList();
        }

        /// <summary>Whether the form (a form's model, nil: none) has a frame to be shown in.</summary>
        public static bool HasFrame(MvModelUnit.TMd AuditFormMd)
        {
            return AuditFormMd != null && FFrames.ContainsKey(AuditFormMd.GetType());
        }

        void IMEPView.SetModel(object aModel, object aOptions)
        {
            FModel = (AuditMvModelUnit.TAuditMvModel)aModel;
            FOptions = aOptions as TAuditMvViewOptions;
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

        /// <summary>
        /// Makes the form's frame in the view (InitGui does not parent it) and has it show the form's model of the document;
        /// a read-only form's frame takes no input.
        /// </summary>
        void IMEPView.ViewOpen()
        {
            AuditFormMdUnit.TAuditFormMd AuditFormMd = (AuditFormMdUnit.TAuditFormMd)FModel.GetAuditFormMd();
            TFrame Frame = FFrames[AuditFormMd.GetType()](this);
            Frame.Parent = this;
            Frame.Align = TAlign.alClient;
            Frame.Enabled = FOptions == null || !FOptions.ReadOnly;
            FGui = (IAuditViewGui)Frame;
            FGui.InitGui(this, ((AuditMvModelUnit.TAuditMvModelManager)FModel.ModelManager).AppStorageUnit, AuditFormMd);
        }

        void IMEPView.ViewClose(TViewResult aViewResult)
        {
            if (FGui != null)
                FGui.DoneGui();
        }

        /// <summary>The frame's controls write into the form's model as they change: nothing is left to write back.</summary>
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
