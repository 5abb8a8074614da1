/*
 * Meta class for TAuditConversion that also brings a loaded audit storage unit up to the running
 * program's version. RunCnvFile looks for ConversionList.xml in the program folder. If the file is
 * there, a temporary conversion manager applies it to the storage unit's model manager, converting
 * from the file's version to the application's. If the file is missing, an error message is issued
 * instead. Either way, default metadata in the local language is inserted afterwards.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using CYVEVIAMessagesUnit.Interface;
using AuditBasicUnit;
using AuditStorageUnit;
#endregion

namespace AuditConversionUnit{
[Borland.Delphi.TUnitNameAttribute("AuditConversionUnit")]
public partial class TAuditConversion : System.IDisposable
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTAuditConversion : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        public MetaTAuditConversion ()	{ FInstanceTypeHandle = typeof(TAuditConversion).TypeHandle; }

		static MetaTAuditConversion()
		{
			// Instance is set before TAuditConversion's static constructor is forced, so that
			// constructor can read it.
			Instance = new TAuditConversion.MetaTAuditConversion();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditConversion).TypeHandle);
		}

		/// <summary>
		/// Returns a new TAuditConversion. The type is IDisposable, so the caller owns the object
		/// and its disposal.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( )	
		{
			return new TAuditConversion();
		}

		/// <summary>
		/// AppVersion is the version being converted to and FileAppVersion the version the stored
		/// data came from. At the call below they are passed in reverse order (FileAppVersion, then
		/// AppVersion).
		/// </summary>
		public virtual void RunCnvFile ( BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string AppVersion, string FileAppVersion )	
		{
			// Direct cast, so AppStorageUnit must be a TAuditStorageUnit. Any other storage type
			// throws InvalidCastException here, before any file is checked.
			AuditStorageUnit.TAuditStorageUnit LAuditStorageUnit = ((AuditStorageUnit.TAuditStorageUnit)(AppStorageUnit));
            // The file name is appended to ProgramPath with no separator inserted.
            string LName = (CyveviaSystemTypes.TMEPGlobal.ProgramPath + "ConversionList.xml");
            // Only the presence of the list file is checked here. Its content is read by the
            // conversion manager.
            if ( Borland.Vcl.Units.SysUtils.FileExists(LName) )
            {
                // The manager is created with a null owner, so nothing else frees it. The finally
                // block below does that.
                MvConversionUnit.TConversionManager LConversionManager = new MvConversionUnit.TConversionManager((System.ComponentModel.Component)(null));
                try
                {
                    // For example, with FileAppVersion "1" and AppVersion "2", the manager
                    // receives "1" as the source and "2" as the target, along with the model
                    // manager and the list path.
                    LConversionManager.ConvertBetweenVersions(LAuditStorageUnit.ModelManager, LName, FileAppVersion, AppVersion);
                }
                finally
                {
                    // FreeAndNil takes an object by reference, so the manager goes through an
                    // object local. Copying the result back leaves LConversionManager null.
                    object LManagerObj = LConversionManager;
                    Borland.Vcl.Units.SysUtils.FreeAndNil(ref LManagerObj);
                    LConversionManager = (MvConversionUnit.TConversionManager)(LManagerObj);
                }
            }
            else
                CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(default(CYVEVIAMessagesUnit.TErrMsgKind), 2001, Borland.Vcl.Units.SysUtils.Format("Kan ikke finne systemmalfilen i henhold til angitt søkesti: \"%0:S\"", new object[]{LName}), "", "");
            // Runs after the conversion and also after the missing-file message. It is not reached
            // if ConvertBetweenVersions throws, because the finally block only frees the manager
            // and lets the exception continue.
            LAuditStorageUnit.InsertDefaultMetadata(LAuditStorageUnit.LocalLanguage);
		}
    }
}
}
