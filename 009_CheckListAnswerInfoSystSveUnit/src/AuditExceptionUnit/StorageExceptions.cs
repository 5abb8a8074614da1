/*
 * Meta classes for five storage exceptions: EStorageSimpleCheckedOut, EStorageCheckedOut,
 * EStorageWrongApplication, EStorageTooNewVersion and EStorageOldVersion. Each stores its
 * exception's type handle and a parent link, and fills Instance before forcing the exception's
 * static constructor. Each has four factories (message; message and list; none; message and inner
 * exception) that pass their arguments to the matching constructor. EStorageSimpleCheckedOut is
 * the one derived case. Its meta class inherits from EStorageCheckedOut's meta class, and its
 * parent is that meta class's Instance. The other four link to EStorageException's meta object.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using ReplaceMe.Generics;
using Borland.Vcl.Units;
using StorageFileHandlerUnit;
using StorageTypes;
using BaseAppStorageUnit;
using EngineVersionStringsUnit;
using CYVEVIAStringTableUnit;
using AllBasicTypes;
using WordProcessorAttributes;
using WordProcessorAttributes.Interface;
#endregion

namespace AuditExceptionUnit{
[Borland.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
public partial class EStorageSimpleCheckedOut : EStorageCheckedOut
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaEStorageSimpleCheckedOut : EStorageCheckedOut.MetaEStorageCheckedOut
    {
        /// <summary>
        /// Unlike its siblings, this meta class derives from MetaEStorageCheckedOut, following
        /// EStorageSimpleCheckedOut : EStorageCheckedOut.
        /// </summary>
        public MetaEStorageSimpleCheckedOut ()
        {
            FInstanceTypeHandle = typeof(EStorageSimpleCheckedOut).TypeHandle;
            // The parent is the EStorageCheckedOut meta object itself, read from its Instance,
            // rather than the field the other meta classes use. So this link only holds a value
            // once that Instance has been assigned.
            FClassParent = EStorageCheckedOut.MetaEStorageCheckedOut.Instance;
        }

		static MetaEStorageSimpleCheckedOut()
		{
			// Instance is set before EStorageSimpleCheckedOut's static constructor is forced.
			Instance = new EStorageSimpleCheckedOut.MetaEStorageSimpleCheckedOut();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EStorageSimpleCheckedOut).TypeHandle);
		}

		/// <summary>
		/// Message-only constructor.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message )	
		{
			return new EStorageSimpleCheckedOut(Message);
		}

		/// <summary>
		/// Message with aList, passed unchanged.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message, Borland.Vcl.TObjectList aList )	
		{
			return new EStorageSimpleCheckedOut(Message, aList);
		}

		/// <summary>
		/// Builds the exception with no arguments.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new EStorageSimpleCheckedOut();
		}

		/// <summary>
		/// Keeps innerException as the cause.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string message, System.Exception innerException )	
		{
			return new EStorageSimpleCheckedOut(message, innerException);
		}
    }
}

[Borland.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
public partial class EStorageCheckedOut : StorageTypes.EStorageException
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaEStorageCheckedOut : StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c
    {
        /// <summary>
        /// Meta class for EStorageCheckedOut. EStorageSimpleCheckedOut's meta class builds on this
        /// one.
        /// </summary>
        public MetaEStorageCheckedOut ()
        {
            FInstanceTypeHandle = typeof(EStorageCheckedOut).TypeHandle;
            // Parent link from EStorageException's meta type, matching the C# base class.
            FClassParent = StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c.__nb235c1e93c71e7796b98d39c;
        }

		static MetaEStorageCheckedOut()
		{
			// This Instance is the object that MetaEStorageSimpleCheckedOut uses as its
			// FClassParent.
			Instance = new EStorageCheckedOut.MetaEStorageCheckedOut();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EStorageCheckedOut).TypeHandle);
		}

		/// <summary>
		/// Builds EStorageCheckedOut from a message.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message )	
		{
			return new EStorageCheckedOut(Message);
		}

		/// <summary>
		/// Message and aList go to the two-argument constructor.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message, Borland.Vcl.TObjectList aList )	
		{
			return new EStorageCheckedOut(Message, aList);
		}

		/// <summary>
		/// No-argument factory.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new EStorageCheckedOut();
		}

		/// <summary>
		/// Preserves innerException as the cause.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string message, System.Exception innerException )	
		{
			return new EStorageCheckedOut(message, innerException);
		}
    }
}

[Borland.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
public partial class EStorageWrongApplication : StorageTypes.EStorageException
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaEStorageWrongApplication : StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c
    {
        /// <summary>
        /// Records EStorageWrongApplication's type handle for this meta class.
        /// </summary>
        public MetaEStorageWrongApplication ()
        {
            FInstanceTypeHandle = typeof(EStorageWrongApplication).TypeHandle;
            // Parent link to EStorageException's meta object.
            FClassParent = StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c.__nb235c1e93c71e7796b98d39c;
        }

		static MetaEStorageWrongApplication()
		{
			// Instance first, then the static constructor.
			Instance = new EStorageWrongApplication.MetaEStorageWrongApplication();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EStorageWrongApplication).TypeHandle);
		}

		/// <summary>
		/// Message-only factory.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message )	
		{
			return new EStorageWrongApplication(Message);
		}

		/// <summary>
		/// Message plus aList, unchanged.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message, Borland.Vcl.TObjectList aList )	
		{
			return new EStorageWrongApplication(Message, aList);
		}

		/// <summary>
		/// Builds the exception with no message.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new EStorageWrongApplication();
		}

		/// <summary>
		/// innerException becomes the cause.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string message, System.Exception innerException )	
		{
			return new EStorageWrongApplication(message, innerException);
		}
    }
}

[Borland.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
public partial class EStorageTooNewVersion : StorageTypes.EStorageException
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaEStorageTooNewVersion : StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c
    {
        /// <summary>
        /// Meta class for EStorageTooNewVersion, stored by type handle.
        /// </summary>
        public MetaEStorageTooNewVersion ()
        {
            FInstanceTypeHandle = typeof(EStorageTooNewVersion).TypeHandle;
            // Parent is EStorageException's meta object.
            FClassParent = StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c.__nb235c1e93c71e7796b98d39c;
        }

		static MetaEStorageTooNewVersion()
		{
			// Instance is set before the exception's static constructor runs.
			Instance = new EStorageTooNewVersion.MetaEStorageTooNewVersion();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EStorageTooNewVersion).TypeHandle);
		}

		/// <summary>
		/// Message-only factory.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message )	
		{
			return new EStorageTooNewVersion(Message);
		}

		/// <summary>
		/// Passes Message and aList straight through.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message, Borland.Vcl.TObjectList aList )	
		{
			return new EStorageTooNewVersion(Message, aList);
		}

		/// <summary>
		/// No-argument factory.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new EStorageTooNewVersion();
		}

		/// <summary>
		/// Wraps innerException.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string message, System.Exception innerException )	
		{
			return new EStorageTooNewVersion(message, innerException);
		}
    }
}

[Borland.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
public partial class EStorageOldVersion : StorageTypes.EStorageException
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaEStorageOldVersion : StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c
    {
        /// <summary>
        /// Meta class for EStorageOldVersion, stored by type handle.
        /// </summary>
        public MetaEStorageOldVersion ()
        {
            FInstanceTypeHandle = typeof(EStorageOldVersion).TypeHandle;
            // Parent is EStorageException's meta object, matching the base class.
            FClassParent = StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c.__nb235c1e93c71e7796b98d39c;
        }

		static MetaEStorageOldVersion()
		{
			// Instance first, then the static constructor.
			Instance = new EStorageOldVersion.MetaEStorageOldVersion();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EStorageOldVersion).TypeHandle);
		}

		/// <summary>
		/// Builds the exception from a message.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message )	
		{
			return new EStorageOldVersion(Message);
		}

		/// <summary>
		/// Message and aList, unchanged.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message, Borland.Vcl.TObjectList aList )	
		{
			return new EStorageOldVersion(Message, aList);
		}

		/// <summary>
		/// No-argument factory.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new EStorageOldVersion();
		}

		/// <summary>
		/// Keeps innerException as the cause.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string message, System.Exception innerException )	
		{
			return new EStorageOldVersion(message, innerException);
		}
    }
}
}
