using DocumentGeneratorModelManagerUnit;
using OpenDgdTemplatesService;

namespace OpenDgdTemplatesUnit
{
    public partial class TOpenDgdTemplates
    {
        /// <summary>A document generator model manager for templates to open for editing: in a storage unit of its own, which the open templates initialise.</summary>
        public TDocumentGeneratorModelManager NewModelManager()
        {
            PelviZo.TMEPStorageUnit StorageUnit = new PelviZo.TMEPStorageUnit();
            StorageUnit.ModelManagerInitializator = this;
            return (TDocumentGeneratorModelManager)StorageUnit.InsertModelManager(typeof(TDocumentGeneratorModelManager));
        }

        public int ModelManagerCount
        {
            get { return FModelManagers.Count; }
        }

        public TDocumentGeneratorModelManager get_ModelManagers(int Index)
        {
            return FModelManagers[Index];
        }

        /// <summary>Tells the service's listeners of each template opened in the manager.</summary>
        public void TemplatesAdded(TDocumentGeneratorModelManager ModelManager)
        {
            for (int i = 0; i < ModelManager.ModelsCount; i++)
                TOpenDgdTemplatesService.DoNotify(TOpenDgdTemplatesEvent.odteNewTemplateAdded, ModelManager[i]);
        }
    }
}
