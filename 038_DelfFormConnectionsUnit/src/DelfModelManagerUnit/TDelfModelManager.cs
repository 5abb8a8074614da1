using System;
using System.Collections.Generic;
using Borland.Delphi;
using DataModelTypes;
using DelfFormsUnit;
using DelfModelUnit;
using DelfTemplateManagerUnit;
using ModelManagerExtFuncUnit;
using PelviZo;

namespace DelfModelManagerUnit
{
    /// <summary>
    /// The model manager of a storage unit's Delf forms: the forms of one package in the storage
    /// unit's root of the engine (the storage unit's id), one model per form instance. While any
    /// such manager lives, the form code's model-manager functions (Ask, Msg, DateFromDatepanel,
    /// ChangeCurrFld ...) are in the external function manager; the external functions find the
    /// manager of a root by FindModelManager.
    /// </summary>
    [TUnitName("DelfModelManagerUnit")]
    public class TDelfModelManager : TorvaVio.TMEPModelManager
    {
        /// <summary>The key the manager's creator is registered under in the model manager factory.</summary>
        public const string TTypeKey = "TDelfModelManager";

        static readonly List<TDelfModelManager> FModelManagers = new List<TDelfModelManager>();

        string FPackageId = "";

        public TDelfModelManager()
        {
            lock (FModelManagers)
            {
                if (FModelManagers.Count == 0)
                    TModelManagerExternalFunctions.AddFunctions();
                FModelManagers.Add(this);
            }
        }

        /// <summary>The storage unit's manager of the package's forms, made the first time it is asked for.</summary>
        public static TDelfModelManager GetInstance(TMEPStorageUnit aStorageUnit, string aPackageId)
        {
            if (aStorageUnit == null)
                throw new ArgumentNullException("aStorageUnit", "TDelfModelManager.GetInstance: StorageUnit is Nil");
            TDelfModelManager Result = (TDelfModelManager)aStorageUnit.InsertModelManager(typeof(TDelfModelManager));
            Result.FPackageId = aPackageId ?? "";
            return Result;
        }

        /// <summary>The manager of the engine root; null when no manager has it.</summary>
        public static TDelfModelManager FindModelManager(int aRootId)
        {
            lock (FModelManagers)
                foreach (TDelfModelManager Manager in FModelManagers)
                    if (Manager.RootId == aRootId)
                        return Manager;
            return null;
        }

        public string PackageId
        {
            get { return FPackageId; }
        }

        /// <summary>The root of the manager's forms in the engine: its storage unit's id (-1 without one).</summary>
        public int RootId
        {
            get { return StorageUnit != null ? StorageUnit.Id : -1; }
        }

        /// <summary>The model of the form instance; null when the manager has none.</summary>
        public TDelfModel FindModel(string aFormId, int aInstance)
        {
            for (int I = 0; I < ModelsCount; I++)
            {
                TDelfModel Model = (TDelfModel)get_Models(I);
                if (Model.FormId == aFormId && Model.Instance == aInstance)
                    return Model;
            }
            return null;
        }

        /// <summary>The model of the form instance, made (with the form instance in the engine, when it is missing) the first time.</summary>
        public TDelfModel InsertModel(string aFormId, int aInstance)
        {
            TDelfModel Result = FindModel(aFormId, aInstance);
            if (Result == null)
            {
                if (!TDelfForms.FormExists(FPackageId, RootId, aFormId, aInstance) && !TDelfForms.CreateForm(FPackageId, RootId, aFormId, aInstance))
                    throw new InvalidOperationException("TDelfModelManager.InsertModel: no form " + aFormId + " instance " + aInstance + " in " + FPackageId);
                Result = new TDelfModel(this, aFormId, aInstance);
                AddModel(Result);
            }
            return Result;
        }

        /// <summary>Loads a form template file into the manager's root (its forms made where missing) and gives the models of the forms it filled.</summary>
        public List<TDelfModel> LoadTemplate(string aFileName)
        {
            List<TDelfModel> Result = new List<TDelfModel>();
            TDelfTemplateManager.GetInstance(TDelfTemplateManagerClass.Instance).LoadTemplate(aFileName, RootId, FPackageId,
                delegate (object Sender, ref DcCyveviaAddressUnit.TDcCyveviaAddress DcAddress, ref TDelfTemplateManager.TLoadOption Option)
                {
                    Result.Add(InsertModel(DcAddress.Form, DcAddress.Instance));
                });
            return Result;
        }

        public override void Destroy()
        {
            lock (FModelManagers)
            {
                FModelManagers.Remove(this);
                if (FModelManagers.Count == 0)
                    TModelManagerExternalFunctions.Clear();
            }
            base.Destroy();
        }
    }
}
