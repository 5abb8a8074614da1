using System.Collections.Generic;
using DocumentGeneratorModelManagerUnit;
using DocumentGeneratorModelUnit;
using OpenDgdTemplatesService;

namespace OpenDgdTemplatesUnit
{
    /// <summary>
    /// The word-processing (dgd) templates the program has open for editing: the templates of the document generator
    /// model managers it initialises (it is their storage units' model manager initializator).
    /// </summary>
    public partial class TOpenDgdTemplates
    {
        readonly List<TDocumentGeneratorModelManager> FModelManagers = new List<TDocumentGeneratorModelManager>();

        public void InitModelManager(object ModelManager)
        {
            TDocumentGeneratorModelManager Manager = ModelManager as TDocumentGeneratorModelManager;
            if (Manager != null && !FModelManagers.Contains(Manager))
                FModelManagers.Add(Manager);
        }

        /// <summary>The open templates, over all their model managers.</summary>
        public int DgdTemplateCount
        {
            get
            {
                int Result = 0;
                foreach (TDocumentGeneratorModelManager Manager in FModelManagers)
                    Result += Manager.ModelsCount;
                return Result;
            }
        }

        public TDocumentGeneratorModel get_DgdTemplate(int Index)
        {
            foreach (TDocumentGeneratorModelManager Manager in FModelManagers)
            {
                if (Index < Manager.ModelsCount)
                    return Manager[Index];
                Index -= Manager.ModelsCount;
            }
            throw new System.ArgumentOutOfRangeException("Index");
        }

        /// <summary>
        /// Closes every open template: the service tells its listeners of each one first. The flag is true when the
        /// program closes its document and false when a new set of templates replaces the open one; no file shows that
        /// closing saves edited templates (the save command does, through the template functions), so both close the
        /// templates alike.
        /// </summary>
        public void Close(bool ASave)
        {
            foreach (TDocumentGeneratorModelManager Manager in FModelManagers)
            {
                for (int i = 0; i < Manager.ModelsCount; i++)
                    TOpenDgdTemplatesService.DoNotify(TOpenDgdTemplatesEvent.odteTemplateToBeClosed, Manager[i]);
                Manager.DeleteAllModels();
            }
        }
    }
}
