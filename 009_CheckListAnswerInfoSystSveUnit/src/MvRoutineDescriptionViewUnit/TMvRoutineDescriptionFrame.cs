using System;
using System.Runtime.InteropServices;
using MvRoutineDescriptionUnit;

namespace MvRoutineDescriptionViewUnit
{
    /// <summary>
    /// The routine description's view: which of its panels it shows for a routine. A panel shows when the routine's form
    /// holds the fields it edits (an IT process routine, made from another template, holds others); the controls for
    /// normal risk show when the audit step template holds the routine's process.
    /// </summary>
    [Borland.Delphi.TUnitName("MvRoutineDescriptionViewUnit")]
    public partial class TMvRoutineDescriptionFrame
    {
        public const string cDescription = "descriptiontext-memo";
        public const string cApplicationGrid = "application-grid";
        public const string cPostConnections = "post-connections";
        public const string cWcgwUseActionList = "wcgw-use-action-list";
        public const string cControlsUseActionList = "controls-use-action-list";
        public const string cObservations = "observations";

        static bool Holds(TMvRoutineDescriptionModel Model, string Field)
        {
            return Model != null && Model.FindModel(Field, false) != null;
        }

        public static bool IsDescriptionPanelOn(ki Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel Model)
        {
            return Holds(Model, cDescription);
        }

        public static bool IsApplicationPanelOn(ki Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel Model)
        {
            return Holds(Model, cApplicationGrid);
        }

        public static bool IsPostConnectionsPanelOn(ki Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel Model)
        {
            return Holds(Model, cPostConnections);
        }

        /// <summary>The significant risks of the posts the routine is connected to: shown with the post connections.</summary>
        public static bool IsPrevSpecialRiskPanelOn(ki Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel Model)
        {
            return Holds(Model, cPostConnections);
        }

        public static bool IsWcgwPanelOn(ki Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel Model)
        {
            return Holds(Model, cWcgwUseActionList);
        }

        public static bool IsInternalControlForSrPanelOn(ki Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel Model)
        {
            return Holds(Model, cControlsUseActionList);
        }

        public static bool IsInternalControlForNormalRiskPanelOn(ki Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel Model)
        {
            return Model != null && MvAuditStepModelsUnit.TAuditStepHandler.FindAuditProcessModel(AppStorageUnit, Model.Id, 1) != null;
        }

        public static bool IsConnectObservationPanelOn(ki Self, BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, TMvRoutineDescriptionModel Model)
        {
            return Holds(Model, cObservations);
        }

        /// <summary>The class reference of TMvRoutineDescriptionFrame (its class methods take it as Self).</summary>
        [ComVisible(false), CLSCompliant(false)]
        public class ki : Borland.Delphi.TMetaClass
        {
            public static readonly ki bmm = new ki();

            public ki() : base(typeof(TMvRoutineDescriptionFrame).TypeHandle)
            {
            }
        }
    }
}
