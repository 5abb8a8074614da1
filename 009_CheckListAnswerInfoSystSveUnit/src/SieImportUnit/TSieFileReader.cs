/*
 * Meta class for TSieFileReader. It stores the type handle, fills Instance before forcing the
 * static constructor, and builds readers with no arguments.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAMessagesUnit.Interface;
using AuditStorageUnit;
#endregion

namespace SieImportUnit{
[Borland.Delphi.TUnitNameAttribute("SieImportUnit")]
public partial class TSieFileReader
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTSieFileReader : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        public MetaTSieFileReader ()	{ FInstanceTypeHandle = typeof(TSieFileReader).TypeHandle; }

		static MetaTSieFileReader()
		{
			// Instance first, then TSieFileReader's static constructor.
			Instance = new TSieFileReader.MetaTSieFileReader();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSieFileReader).TypeHandle);
		}

		/// <summary>
		/// Each call returns a separate TSieFileReader, so no reader state is shared between
		/// callers.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TSieFileReader();
		}
    }
}
}
