/*
 * Meta classes for TOpenDgdTemplates, which implements IMEPModelManagerInitializator, and for
 * TDgdStorageUnitManager, a TMEPStorageUnitManager subclass. Both store the type handle of their
 * class and set Instance before forcing its static constructor. Only the storage unit manager's
 * meta class links to a parent, taken from TMEPStorageUnitManager's meta type. Each has one
 * parameterless factory.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAMessagesUnit.Interface;
using StorageTypes;
using DataModelTypes;
using TalnoVan;
using AuditStorageUnit;
using StorageXmlIndexUnit;
#endregion

namespace OpenDgdTemplatesUnit{
[Borland.Delphi.TUnitNameAttribute("OpenDgdTemplatesUnit")]
public partial class TOpenDgdTemplates : DataModelTypes.IMEPModelManagerInitializator
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTOpenDgdTemplates : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        /// <summary>
        /// Binds the meta class to TOpenDgdTemplates, with no parent link.
        /// </summary>
        public MetaTOpenDgdTemplates ()	{ FInstanceTypeHandle = typeof(TOpenDgdTemplates).TypeHandle; }

		static MetaTOpenDgdTemplates()
		{
			// Instance is assigned before the class constructor is forced.
			Instance = new TOpenDgdTemplates.MetaTOpenDgdTemplates();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TOpenDgdTemplates).TypeHandle);
		}

		/// <summary>
		/// Returns a new TOpenDgdTemplates typed as object.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TOpenDgdTemplates();
		}
    }
}

[Borland.Delphi.TUnitNameAttribute("OpenDgdTemplatesUnit")]
public partial class TDgdStorageUnitManager : TalnoVan.TMEPStorageUnitManager
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTDgdStorageUnitManager : TalnoVan.TMEPStorageUnitManager.__nea971027bbe933036905491d
    {
        public MetaTDgdStorageUnitManager ()
        {
            // Type handle of the storage unit manager this meta class produces.
            FInstanceTypeHandle = typeof(TDgdStorageUnitManager).TypeHandle;
            // Parent from TMEPStorageUnitManager's meta type, matching the C# base class.
            FClassParent = TalnoVan.TMEPStorageUnitManager.__nea971027bbe933036905491d.__nb235c1e93c71e7796b98d39c;
        }

		static MetaTDgdStorageUnitManager()
		{
			// Same order: Instance, then TDgdStorageUnitManager's static constructor.
			Instance = new TDgdStorageUnitManager.MetaTDgdStorageUnitManager();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDgdStorageUnitManager).TypeHandle);
		}

		/// <summary>
		/// Each call returns a new TDgdStorageUnitManager.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TDgdStorageUnitManager();
		}
    }
}
}
