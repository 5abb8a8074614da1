/*
 * Gives the abstract TCyveviaApplicationInfo type a nested metaclass that records the outer type's
 * handle and keeps one shared instance built at type initialization.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace WelveDor
{
	[Borland.Delphi.TUnitNameAttribute("WelveDor")]
	public abstract class TCyveviaApplicationInfo
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class _Class : TObject._Class
		{
			public _Class()
			{
				FInstanceTypeHandle = typeof(TCyveviaApplicationInfo).TypeHandle;
			}

			static _Class()
			{
				Instance = new TCyveviaApplicationInfo._Class();
				// Runs the outer class's static constructor as well, so its static setup is done
				// before this metaclass is used.
				RuntimeHelpers.RunClassConstructor(typeof(TCyveviaApplicationInfo).TypeHandle);
			}

			public virtual object CreateInstance()
			{
				// Returns null, as the outer type is abstract.
				return null;
			}
		}
	}
}
