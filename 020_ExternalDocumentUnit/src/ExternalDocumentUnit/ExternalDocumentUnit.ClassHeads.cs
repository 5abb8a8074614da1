/*
 * Declares the types of the external document unit: a document list, the document itself, which is
 * also a storage and cloud write entry, loader data, comparable metadata, a storage exception, a
 * model manager creator and two storage read entries.
 */
using System;
#pragma warning disable 0108
#pragma warning disable 1591

namespace ExternalDocumentUnit
{
    using Borland.Delphi;
    using ExternalDocumentInterfaceUnit;
    using Borland.Vcl;
    using StorageTypes;
    using StorageXmlIndexUnit;

    /// <summary>
    /// Declared non-partial with an empty body, so it offers only what TObjectList provides.
    /// </summary>
    public class TExternalDocumentList : Borland.Vcl.TObjectList
    {
    }

    public partial class TExternalDocument : ExternalDocumentInterfaceUnit.IExternalDocument, StorageTypes.IStorageWriteEntry, StorageTypes.ICloudWriteEntry, System.IDisposable
    {
    }

    public partial class TExternalDocumentLoaderData
    {
    }

    public partial class TExternalDocumentMetadata : System.IComparable
    {
    }

    internal partial class EExternalDocumentStorageException : StorageTypes.EStorageException
    {
    }

    internal partial class TExternalDocumentManagerCreator : CYVEVIAModelManagerFactoryUnit.IMEPModelManagerCreator
    {
    }

    public partial class TExternalDocumentManagerStorageReadEntry : StorageTypes.TStorageReadEntry
    {
    }

    internal partial class TExternalDocumentStorageReadEntry : StorageTypes.TStorageReadEntry
    {
    }
}
