using System.Collections.Generic;
using Borland.Delphi;

namespace ExternalDocumentUnit
{
    /// <summary>
    /// The external documents of a storage unit (files attached to the audit document), a model manager of its storage
    /// unit. Documents on their way to or from the document's store are listed with their loader's state: the document
    /// cannot be closed until they are through.
    /// </summary>
    [TUnitName("ExternalDocumentUnit")]
    public partial class TExternalDocumentManager : TorvaVio.TMEPModelManager
    {
        readonly List<TExternalDocumentLoaderData> FLoaderData = new List<TExternalDocumentLoaderData>();

        /// <summary>Lists a document being loaded or saved (its state tells which).</summary>
        public void AddLoaderData(TExternalDocumentLoaderData aData)
        {
            FLoaderData.Add(aData);
        }

        /// <summary>Whether the document may be closed: no external document is queued or being extracted, saved or deleted.</summary>
        public bool CanDeleteAll()
        {
            foreach (TExternalDocumentLoaderData Data in FLoaderData)
                switch (Data.State)
                {
                    case TExternalDocumentLoaderDataState.eStateQueuedToExtract:
                    case TExternalDocumentLoaderDataState.eStateExtracting:
                    case TExternalDocumentLoaderDataState.eStateQueuedToSave:
                    case TExternalDocumentLoaderDataState.eStateSaving:
                    case TExternalDocumentLoaderDataState.eStateQueuedToDelete:
                    case TExternalDocumentLoaderDataState.eStateDeleting:
                        return false;
                }
            return true;
        }
    }
}
