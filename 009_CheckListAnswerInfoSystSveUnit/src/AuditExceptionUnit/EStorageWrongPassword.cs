/*
 * Meta class for EStorageWrongPassword, built like the other storage exception meta classes. It
 * stores the type handle, links to EStorageException's meta object as parent, and fills Instance
 * before running the static constructor. It offers four factories that match the constructors.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using StorageTypes;
#endregion

namespace AuditExceptionUnit{
[Borland.Delphi.TUnitNameAttribute("AuditExceptionUnit")]
public partial class EStorageWrongPassword : StorageTypes.EStorageException
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaEStorageWrongPassword : StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c
    {
        public MetaEStorageWrongPassword ()
        {
            // Records which exception type this meta class creates.
            FInstanceTypeHandle = typeof(EStorageWrongPassword).TypeHandle;
            // The parent comes from EStorageException's meta type, as the class derives from
            // EStorageException.
            FClassParent = StorageTypes.EStorageException.__n10ad690fa36be4a8c7fc650c.__nb235c1e93c71e7796b98d39c;
        }

		static MetaEStorageWrongPassword()
		{
			// Assigning Instance before RunClassConstructor lets static initialization of
			// EStorageWrongPassword read it.
			Instance = new EStorageWrongPassword.MetaEStorageWrongPassword();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EStorageWrongPassword).TypeHandle);
		}

		/// <summary>
		/// Builds the exception with only a message.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message )	
		{
			return new EStorageWrongPassword(Message);
		}

		/// <summary>
		/// Message plus aList, both passed straight through.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string Message, Borland.Vcl.TObjectList aList )	
		{
			return new EStorageWrongPassword(Message, aList);
		}

		/// <summary>
		/// No-argument factory.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new EStorageWrongPassword();
		}

		/// <summary>
		/// Wraps innerException as the cause of the new exception.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( string message, System.Exception innerException )	
		{
			return new EStorageWrongPassword(message, innerException);
		}
    }
}
}
