/*
 * Sets up meta classes for TAuditApplicationConnection and for its nested command TGotoCommand.
 * Each meta class stores the type handle of the class it describes and fills its static Instance
 * the first time it is touched. It then forces that class's static constructor and offers a
 * parameterless factory that builds a new object. The command's meta class also sets FClassParent
 * to a meta object taken from TApplicationCommandBase's meta type, which matches TGotoCommand's
 * base class. The connection's meta class leaves FClassParent unset.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;
using ReplaceMe.Generics;
using ApplicationConnectionUnit;
using AppCommandsUnit;
using UserMsg;
using CyveviaExchangeObjectsServer;
using TigerMsg;
using MvCallbackFormUnit;
using AuditFormHelperUnit;
using License;
using TigerConnectionUnit;
using SimpleCheckoutConnection;
using CYVEVIAWindowsServices;
using CYVEVIAGlobalSettingsUnit;
using MvWebBrowserServicesUnit;
using AuditUILibrary;
using GraphStatement;
using TemplateObjUtilsUnit;
using AlvevioMessenger;
using AuditFileLogger;
using CYVEVIAHelpViewer;
using WorkSpaceController;
using CyveviaFileUtils;
using JfrCompressionUtilsUnit;
using UpdateRouterUnit;
using MvConnectionUnit;
using AuditConnectionUnit;
using CyveviaRuntimeController;
using DGD;
using DGD.CYVEVIAApplicationConnectionUnit;
using StorageMetadataManagerUnit;
using CloudCoreMessageBank.Messages;
#endregion

namespace AppConnectionUnit{
[Borland.Delphi.TUnitNameAttribute("AppConnectionUnit")]
public partial class TAuditApplicationConnection
{
    [System.CLSCompliant(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public partial class MetaTAuditApplicationConnection : Borland.Delphi.__na21253d601aa31a4612b438b
    {
        /// <summary>
        /// Binds this meta class to TAuditApplicationConnection through its runtime type handle. No
        /// FClassParent is assigned, unlike the meta classes of derived types further down.
        /// </summary>
        public MetaTAuditApplicationConnection ()	{ FInstanceTypeHandle = typeof(TAuditApplicationConnection).TypeHandle; }

		static MetaTAuditApplicationConnection()
		{
			// Instance is assigned before the class constructor is forced, so static
			// initialization of TAuditApplicationConnection that runs on the next line can already
			// read it. RunClassConstructor runs a static constructor at most once, so a later
			// trigger has no further effect.
			Instance = new TAuditApplicationConnection.MetaTAuditApplicationConnection();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditApplicationConnection).TypeHandle);
		}

		/// <summary>
		/// Factory with no arguments. Each call returns a new TAuditApplicationConnection typed as
		/// object, so the caller must cast it.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307 (  )	
		{
			return new TAuditApplicationConnection();
		}
    }

    internal partial class TGotoCommand : AppCommandsUnit.TApplicationCommandBase
    {
        [System.CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public partial class MetaTGotoCommand : AppCommandsUnit.TApplicationCommandBase.__nce7a6c49796abe6e5a86390e
        {
            public MetaTGotoCommand ()
            {
                // Records TGotoCommand's type handle so this meta class answers for the nested
                // command class and not for its enclosing class.
                FInstanceTypeHandle = typeof(TAuditApplicationConnection.TGotoCommand).TypeHandle;
                // The parent link comes from TApplicationCommandBase's meta type, mirroring the C#
                // base class of TGotoCommand.
                FClassParent = AppCommandsUnit.TApplicationCommandBase.__nce7a6c49796abe6e5a86390e.__nb235c1e93c71e7796b98d39c;
            }

			static MetaTGotoCommand()
			{
				// Same order as for the connection: Instance first, then TGotoCommand's static
				// constructor.
				Instance = new TAuditApplicationConnection.TGotoCommand.MetaTGotoCommand();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAuditApplicationConnection.TGotoCommand).TypeHandle);
			}

			/// <summary>
			/// Returns a new TGotoCommand on each call. The class is internal, so code outside this
			/// assembly only reaches it through this factory.
			/// </summary>
			public virtual object __n44d8890f883820620ec58307 (  )	
			{
				return new TAuditApplicationConnection.TGotoCommand();
			}
        }
    }
}
}
