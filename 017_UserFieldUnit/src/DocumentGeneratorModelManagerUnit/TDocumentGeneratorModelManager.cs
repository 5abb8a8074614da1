using System.Runtime.CompilerServices;
using Borland.Delphi;
using DocumentGeneratorModelManagerSettingsUnit;
using DocumentGeneratorModelUnit;
using TorvaVio;

namespace DocumentGeneratorModelManagerUnit
{
    /// <summary>
    /// The document generator templates of a storage unit, each under its identifier, with the settings they share.
    /// </summary>
    [TUnitName("DocumentGeneratorModelManagerUnit")]
    public partial class TDocumentGeneratorModelManager : TMEPModelManager
    {
        /// <summary>
        /// Class reference of TDocumentGeneratorModelManager (a storage unit makes and finds its managers by class).
        /// </summary>
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public class __n253e86de2bdadff4a7c00fe0 : Borland.Delphi.__na21253d601aa31a4612b438b
        {
            public static readonly __n253e86de2bdadff4a7c00fe0 __nb235c1e93c71e7796b98d39c = new __n253e86de2bdadff4a7c00fe0();

            public __n253e86de2bdadff4a7c00fe0()
            {
                FInstanceTypeHandle = typeof(TDocumentGeneratorModelManager).TypeHandle;
            }
        }

        internal readonly TDocumentGeneratorModelManagerSettings FSettings = new TDocumentGeneratorModelManagerSettings();

        public TDocumentGeneratorModelManagerSettings Settings
        {
            get { return FSettings; }
        }

        public TDocumentGeneratorModel this[int Index]
        {
            get { return (TDocumentGeneratorModel)FModels[Index]; }
        }

        /// <summary>
        /// The template with this identifier, or null.
        /// </summary>
        public TDocumentGeneratorModel FindModel(int aIdentifier)
        {
            foreach (TDocumentGeneratorModel model in FModels)
                if (model.Identifier == aIdentifier)
                    return model;
            return null;
        }

        /// <summary>
        /// A new empty template under this identifier.
        /// </summary>
        public TDocumentGeneratorModel InsertModel(int aIdentifier)
        {
            TDocumentGeneratorModel model = new TDocumentGeneratorModel(this, aIdentifier);
            FModels.Add(model);
            return model;
        }

        /// <summary>
        /// Removes the template with this identifier (nothing when there is none).
        /// </summary>
        public void DeleteModel(int aIdentifier)
        {
            TDocumentGeneratorModel model = FindModel(aIdentifier);
            if (model != null)
            {
                FModels.Remove(model);
                model.Free();
            }
        }

        /// <summary>
        /// After the shared settings changed (UseSumFieldAddress, as a file of the older word processor is read): every
        /// template's views reload what they show of it.
        /// </summary>
        public void UpdateModelsMetadata()
        {
            foreach (TDocumentGeneratorModel model in FModels.ToArray())
                model.NotifyViews((int)CYVEVIAModelUnit.TMEPModel.TMEPReloadViews.ReloadAllViews, null);
        }

        public void DeleteAllModels()
        {
            while (FModels.Count > 0)
                DeleteModel(((TDocumentGeneratorModel)FModels[FModels.Count - 1]).Identifier);
        }
    }
}
