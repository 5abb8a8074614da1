/*
 * Meta class for TAuditMetaDataUtils, the IMetaDataUtils implementation in this unit. It records
 * the type handle, fills Instance before forcing the class constructor, and builds instances from
 * a storage unit plus a pre-read flag.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using StorageTypes;
using DataModelTypes;
using BaseAppStorageUnit;
using AuditStorageUnit;
#endregion

namespace AuditAppUnit{
[Borland.Delphi.TUnitNameAttribute("AuditAppUnit")]
public partial class TAuditMetaDataUtils : StorageTypes.IMetaDataUtils
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTAuditMetaDataUtils : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        public MetaTAuditMetaDataUtils ()	{ FInstanceTypeHandle = typeof(TAuditMetaDataUtils).TypeHandle; }

		static MetaTAuditMetaDataUtils()
		{
			// Instance is set before RunClassConstructor so TAuditMetaDataUtils's static
			// initialization can see it.
			Instance = new TAuditMetaDataUtils.MetaTAuditMetaDataUtils();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditMetaDataUtils).TypeHandle);
		}

		/// <summary>
		/// Both arguments go unchanged to the constructor. aDoPreReadData carries a default of
		/// false through DefaultParameterValue.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool aDoPreReadData )	
		{
			return new TAuditMetaDataUtils(AppStorageUnit, aDoPreReadData);
		}
    }
}
}
