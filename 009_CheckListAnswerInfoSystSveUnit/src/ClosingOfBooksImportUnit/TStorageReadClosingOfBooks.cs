/*
 * Meta class for TStorageReadClosingOfBooks, a TStorageReadEntry subclass. It links to the
 * TStorageReadEntry meta object as parent and overrides the base factory, so creating an entry
 * through a TStorageReadEntry meta reference yields this subclass.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using StorageTypes;
using StorageXmlIndexUnit;
#endregion

namespace ClosingOfBooksImportUnit{
[Borland.Delphi.TUnitNameAttribute("ClosingOfBooksImportUnit")]
public partial class TStorageReadClosingOfBooks : StorageTypes.TStorageReadEntry
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTStorageReadClosingOfBooks : StorageTypes.TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363
    {
        public MetaTStorageReadClosingOfBooks ()
        {
            // Type handle of the storage entry this meta class builds.
            FInstanceTypeHandle = typeof(TStorageReadClosingOfBooks).TypeHandle;
            // Parent link from TStorageReadEntry's meta type, matching the base class.
            FClassParent = StorageTypes.TStorageReadEntry.__n7c7a6a82ae39d148cbf8c363.__nb235c1e93c71e7796b98d39c;
        }

		static MetaTStorageReadClosingOfBooks()
		{
			// Instance is filled before the class constructor is forced.
			Instance = new TStorageReadClosingOfBooks.MetaTStorageReadClosingOfBooks();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TStorageReadClosingOfBooks).TypeHandle);
		}

		/// <summary>
		/// Override of the base factory. aIndexNode, MetaData and aCloudAssignmentId go unchanged
		/// to the constructor, and a null aCloudAssignmentId is passed on as null.
		/// </summary>
		public override object __n44d8890f883820620ec58307 ( IXMLEntryType aIndexNode, StorageTypes.TStorageMetaData MetaData, int? aCloudAssignmentId )	
		{
			return new TStorageReadClosingOfBooks(aIndexNode, MetaData, aCloudAssignmentId);
		}
    }
}
}
