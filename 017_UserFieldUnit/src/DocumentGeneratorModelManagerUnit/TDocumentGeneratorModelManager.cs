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
    public class TDocumentGeneratorModelManager : TMEPModelManager
    {
        internal readonly TDocumentGeneratorModelManagerSettings FSettings = new TDocumentGeneratorModelManagerSettings();

        public TDocumentGeneratorModelManagerSettings Settings
        {
            get { return FSettings; }
        }

        [IndexerName("Models")]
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

        public void DeleteAllModels()
        {
            while (FModels.Count > 0)
                DeleteModel(((TDocumentGeneratorModel)FModels[FModels.Count - 1]).Identifier);
        }
    }
}
