/*
 * Meta class for EStorageBetaFileWrongApp, a storage exception. It records the type handle, links
 * to the EStorageException meta object through FClassParent, and sets Instance before forcing the
 * class constructor. Four factories each build the exception through the constructor that has the
 * same parameter list.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using ReplaceMe.Generics;
using EngineVersionStringsUnit;
using CYVEVIAStringTableUnit;
using AllBasicTypes;
#endregion

namespace AuditExceptionUnit{
[Borland.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
public partial class EStorageBetaFileWrongApp : StorageTypes.EStorageException
{
   [System.CLSCompliant(false)]
   [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaEStorageBetaFileWrongApp : StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c
    {
        public MetaEStorageBetaFileWrongApp ()
        {
            // Type handle of the exception this meta class builds.
            FInstanceTypeHandle = typeof(EStorageBetaFileWrongApp).TypeHandle;
            // Parent link taken from EStorageException's meta type, matching the C# base class.
            FClassParent = StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c.__nb235c1e93c71e7796b98d39c;
        }

		static MetaEStorageBetaFileWrongApp()
		{
			// Instance first, then the exception's static constructor.
			Instance = new EStorageBetaFileWrongApp.MetaEStorageBetaFileWrongApp();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EStorageBetaFileWrongApp).TypeHandle);
		}

		/// <summary>
		/// Message-only factory.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message )	
		{
			return new EStorageBetaFileWrongApp(Message);
		}

		/// <summary>
		/// Passes Message and aList unchanged to the two-argument constructor.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message, Borland.Vcl.TObjectList aList )	
		{
			return new EStorageBetaFileWrongApp(Message, aList);
		}

		/// <summary>
		/// Builds the exception with no message.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new EStorageBetaFileWrongApp();
		}

		/// <summary>
		/// Keeps innerException as the cause, so the original error stays attached.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string message, System.Exception innerException )	
		{
			return new EStorageBetaFileWrongApp(message, innerException);
		}
    }
}
}
