/*
 * Meta class for TAuditStepStructureHandler. Its constructor binds it to the handler's type
 * handle, with no parent link. Its static constructor fills Instance and then forces the handler's
 * own static constructor. The only factory takes no arguments and returns a new handler.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using ReplaceMe.Generics;
using CyveviaSystemTypes.ObjectUtils;
using CyveviaSystemTypes.ExportObject;
using CyveviaSystemTypes.SpecialVariables;
using CyveviaSystemTypes.SpecialVariables.ExternalVariables;
using BaseControlsCyveviaSystemTypes;
using Borland.Vcl.DataMgr;
using StorageTypes;
using CYVEVIAMessagesUnit.Interface;
using XBRLSystemTypes;
using CYVEVIAStrUtilsUnit;
using AccountsManager_sveAssembly;
using AuditBasicUnit;
#endregion

namespace AuditStepStructureBaseUnit{
[Borland.Delphi.TUnitNameAttribute("AuditStepStructureBaseUnit")]
public partial class TAuditStepStructureHandler
{
	[System.CLSCompliant(false)]
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class MetaTAuditStepStructureHandler : Borland.Delphi.__na21253d601aa31a4612b438b
	{
		/// <summary>
		/// The type handle identifies which class this meta class stands for. No FClassParent is
		/// set.
		/// </summary>
		public MetaTAuditStepStructureHandler ()	{ FInstanceTypeHandle = typeof(TAuditStepStructureHandler).TypeHandle; }

		static MetaTAuditStepStructureHandler()
		{
			// Instance is set before RunClassConstructor, so the handler's static initialization
			// sees a filled Instance. Forcing it again later has no further effect.
			Instance = new TAuditStepStructureHandler.MetaTAuditStepStructureHandler();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditStepStructureHandler).TypeHandle);
		}

		/// <summary>
		/// Returns a new TAuditStepStructureHandler typed as object, so the caller must cast it.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 ( )	
		{
			return new TAuditStepStructureHandler();
		}
	}
}
}
