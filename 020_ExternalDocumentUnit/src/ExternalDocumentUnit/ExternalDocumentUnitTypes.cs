/*
 * Declares the contract for adding, updating, downloading and removing external documents and for
 * listing their metadata. It also declares the byte-sized states a loader's data can be in.
 */
using Borland.Delphi;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using C = Borland.Delphi.Constants;
using D = Borland.Delphi;
using G = ExternalDocumentUnit.Units;
using Borland.Vcl;

namespace ExternalDocumentUnit
{
    /// <summary>
    /// Fixed interface identifier, so interop clients see the same interface identity every time.
    /// </summary>
    [Guid("67C130A4-B1F1-4D35-AC9D-387880CC790E")]
    [TUnitName("ExternalDocumentUnit")] //interface
    public interface IExternalDocumentLoader
    {
        /// <summary>
        /// Returns a Guid. Add, update and remove take a transaction Guid, while StartDownload
        /// takes none.
        /// </summary>
        Guid AddNewDocument(StorageTypes.TProcessType aProcessType, int aCloudAssignmentId, TExternalDocumentLoaderData aData, Guid aTransactionId);
        void UpdateDocument(StorageTypes.TProcessType aProcessType, int aCloudAssignmentId, TExternalDocumentLoaderData aData, Guid aTransactionId);
        void StartDownload(TExternalDocumentLoaderData aData);
        void RemoveDocument(TExternalDocumentLoaderData aData, Guid aTransactionId);
        List<TExternalDocumentMetadata> GetMetadataList(StorageTypes.TProcessType aProcessType, int aCloudAssignmentId);
    }

    /// <summary>
    /// Stored as one byte; values run 0 to 4 in declared order, with edldsNone 0 and
    /// edldsErrorLoading 4.
    /// </summary>
    [TUnitName("ExternalDocumentUnit")]
    public enum TExternalDocumentLoaderDataState : byte
    {
        edldsNone,
        edldsLoading,
        edldsSaving,
        edldsDeleted,
        edldsErrorLoading
    };
}
