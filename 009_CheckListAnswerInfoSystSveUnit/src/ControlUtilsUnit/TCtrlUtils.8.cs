/*
 * A nested metaclass for TCtrlUtils. Its constructor records TCtrlUtils' type handle, and its
 * static constructor creates one instance into bph and then makes sure TCtrlUtils' own static
 * initialisation has run. __n44d8890f883820620ec58307 returns a new TCtrlUtils typed as object.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Data.SqlClient;
using System.Resources;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Classes;
using Borland.Delphi.Common;
using Borland.Delphi.Forms;
using Borland.Delphi.Graphics;
using Borland.Delphi.System;
using Borland.Delphi.Windows;
using Borland.Vcl;
using Microsoft.Win32;
using Cyvevia.Delphi.Common;
using MvNavigationTreeUnit;
using System.Runtime.InteropServices;
using Borland.VCL;

namespace ControlUtilsUnit
{
	[Borland.Delphi.TUnitNameAttribute("ControlUtilsUnit")]
	public partial class TCtrlUtils
	{
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class TMetaCtrlUtils : __na21253d601aa31a4612b438b
		{
			public TMetaCtrlUtils()
			{
				FInstanceTypeHandle = typeof(TCtrlUtils).TypeHandle;
			}


			static TMetaCtrlUtils()
			{
				bph = new TCtrlUtils.TMetaCtrlUtils();
				// RunClassConstructor runs TCtrlUtils' static constructor at most once, so
				// reaching the metaclass first still leaves TCtrlUtils initialised.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCtrlUtils).TypeHandle);
			}


			public virtual object __n44d8890f883820620ec58307()
			{
				return new TCtrlUtils();
			}
		}
	}
}
