/*
 * Manages the rendable report model for a storage unit, keeping at most one model of its own
 * making and showing it in one of two ways. GetInstance finds or inserts the manager in a storage
 * unit, and InsertModel creates the model on first use and returns the same one afterwards.
 * ShowReport asks the OnGetViewManager handler for a view manager and passes it that model, while
 * ShowReportModal opens a modal form with it instead. CreateView always builds a new
 * TRendableReportDataView, and the nested TCreator is a factory that produces new managers.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using _TClass = Borland.Delphi.TClass;

namespace RendableReportDataModelManagerUnit
{
      [TUnitName("RendableReportDataModelManagerUnit")]
    public partial class TRendableReportDataModelManager : TorvaVio.TMEPModelManager
    {
          /// <summary>
          /// Backing field for OnGetViewManager. It holds a single delegate, not a list, and is
          /// read and written only through the synchronized accessors below.
          /// </summary>
          internal TGetViewManagerEvent FOnGetViewManager;

        /// <summary>
        /// Model, Options and CurrentView are ignored here, so each call returns a new view owned
        /// by AOwner and never reuses CurrentView.
        /// </summary>
        protected internal override DataModelTypes.IMEPView CreateView(System.ComponentModel.Component AOwner, DataModelTypes.IMEPModel Model, object Options, DataModelTypes.IMEPView CurrentView)
        {
            DataModelTypes.IMEPView result = new RendableReportDataViewUnit.TRendableReportDataView(AOwner);
            return result;
        }

        protected internal override void Init(DataModelTypes.IMEPModelManagerInitializator ModelManagerInitializator)
        {
            // The initializator receives this manager only after the base initialization has run.
            base.Init(ModelManagerInitializator);
            ModelManagerInitializator.InitModelManager(this);
        }

        /// <summary>
        /// With a storage unit, aAutoCreate picks insert versus lookup, and a failed lookup cast to
        /// this type yields null. With no storage unit, aAutoCreate true throws and false returns
        /// null.
        /// </summary>
        public static TRendableReportDataModelManager GetInstance(PelviZo.TMEPStorageUnit aStorageUnit, [DefaultParameterValue(true)] bool aAutoCreate)
        {
            TRendableReportDataModelManager result;

            if (aStorageUnit != null)
            {
                if (aAutoCreate)
                    result = (TRendableReportDataModelManager)aStorageUnit.InsertModelManager(TMeta.Instance);
                else
                    result = (TRendableReportDataModelManager)aStorageUnit.FindModelManager(TMeta.Instance);
            }
            else
                if (aAutoCreate)
                    throw new Exception("TRendableReportDataModelManager.GetInstance: StorageUnit is Nil");
                else
                    result = null;

            return result;
        }

        public RendableReportDataModelUnit.TRendableReportDataModel InsertModel()
        {
            RendableReportDataModelUnit.TRendableReportDataModel result;

            // Reusing an existing model means repeated calls, such as from ShowReport and
            // ShowReportModal, all work on the same instance.
            result = FindModel();
            if (result == null)
            {
                result = new RendableReportDataModelUnit.TRendableReportDataModel(this);
                AddModel(result);
            }
            return result;
        }

        public RendableReportDataModelUnit.TRendableReportDataModel FindModel()
        {
            RendableReportDataModelUnit.TRendableReportDataModel result;

            // Only the model at index 0 is considered, and with zero models the result is null,
            // which makes InsertModel create one.
            if (ModelsCount > 0)
                result = (RendableReportDataModelUnit.TRendableReportDataModel)get_Models(0);
            else
                result = null;

            return result;
        }

        public void ShowReport(RendableReportDataViewUnit.TRendableReportDataView.TOptions aOptions)
        {
            // The handler picks a view manager from aOptions, which then shows the model from
            // InsertModel. With no handler assigned, an exception is thrown instead of showing
            // anything.
            if (get_OnGetViewManager() != null)
                get_OnGetViewManager()(this, aOptions).ShowView(InsertModel(), aOptions);
            else
                throw new Exception("TRendableReportDataModelManager.ShowReport: OnGetViewManager not initialized");
        }

        public void ShowReportModal(RendableReportDataViewUnit.TRendableReportDataView.TOptions aOptions)
        {
            // The modal path does not use OnGetViewManager, so it works even when no handler has
            // been assigned.
            RendableReportModalFormUnit.TRendableReportModalForm.Execute(RendableReportModalFormUnit.TRendableReportModalForm.TMeta.Instance, InsertModel(), aOptions);
        }

        /// <summary>
        /// The handler receives both the manager and the display options, so it can choose a view
        /// manager per call.
        /// </summary>
        public delegate DataModelTypes.IViewManager TGetViewManagerEvent(TRendableReportDataModelManager Sender, RendableReportDataViewUnit.TRendableReportDataView.TOptions aOptions);

        internal partial class TCreator : CYVEVIAModelManagerFactoryUnit.IMEPModelManagerCreator
        {
            public DataModelTypes.IMEPModelManager CreateModelManager()
            {
                // Each call returns a new, separate manager, and no instance is shared between
                // calls.
                DataModelTypes.IMEPModelManager result = new TRendableReportDataModelManager();
                return result;
            }

            /// <summary>
            /// This and the members below pass directly to TObjectHelper with this instance or the
            /// class metadata as the subject.
            /// </summary>
            public void Free()
            {
                TObjectHelper.Free(this);
            }

            public _TClass ClassType()
            {
                return TObjectHelper.ClassType(this);
            }

            public static string ClassName(TCreator.TMeta Self)
            {
                return TObjectHelper.ClassName(Self);
            }

            public static bool ClassNameIs(TCreator.TMeta Self, [In] string Name)
            {
                return TObjectHelper.ClassNameIs(Self, Name);
            }

            public static _TClass ClassParent(TCreator.TMeta Self)
            {
                return TObjectHelper.ClassParent(Self);
            }

            public static Type ClassInfo(TCreator.TMeta Self)
            {
                return TObjectHelper.ClassInfo(Self);
            }

            public static bool InheritsFrom(TCreator.TMeta Self, _TClass AClass)
            {
                return TObjectHelper.InheritsFrom(Self, AClass);
            }

            public static MemberInfo MethodAddress(TCreator.TMeta Self, [In] string AName)
            {
                return TObjectHelper.MethodAddress(Self, AName);
            }

            public static string MethodName(TCreator.TMeta Self, MemberInfo ACode)
            {
                return TObjectHelper.MethodName(Self, ACode);
            }

            public object FieldAddress([In] string AName)
            {
                return TObjectHelper.FieldAddress(this, AName);
            }

            public void Dispatch(ref object Message)
            {
                TObjectHelper.Dispatch(this, ref Message);
            }
        }

        /// <summary>
        /// Adding a handler replaces any earlier one rather than combining them. Removing clears
        /// the field only when the given delegate equals the one stored, so removing a different
        /// handler does nothing.
        /// </summary>
        [Browsable(false)]
        public event TGetViewManagerEvent OnGetViewManager
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                set_OnGetViewManager(value);
            }
            remove
            {
                if (get_OnGetViewManager() == value)
                    set_OnGetViewManager(null);
            }
        }

        /// <summary>
        /// Synchronized, like the setter and the add accessor, so reads and writes of the handler
        /// field do not interleave.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public TGetViewManagerEvent get_OnGetViewManager()
        {
            TGetViewManagerEvent result = FOnGetViewManager;
            return result;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnGetViewManager(TGetViewManagerEvent Value)
        {
            FOnGetViewManager = Value;
        }
    }
}
