/*
 * Static initializer that makes the class constructors of the System, Messages, Windows and Types
 * unit classes run, in that order, before it calls the empty Execute.
 */
using System.Runtime.CompilerServices;

namespace Borland.Vcl.Units
{
	internal static class ActiveX
	{
		static ActiveX()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
			Execute();
		}
		internal static void Execute()
		{
		}
	}
}
