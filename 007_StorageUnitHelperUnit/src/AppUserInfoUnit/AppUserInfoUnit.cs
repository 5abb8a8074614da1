/*
 * Declares a COM-identified interface with one method returning a user name, and a unit class
 * whose static constructor forces initialization of the Delphi System unit and DelphiUnityUnit
 * before calling an empty init.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace AppUserInfoUnit
{
	#region Global Types

	#endregion

	#region External Units

	#endregion

	#region Forward Declarations

	#endregion

	[TUnitNameAttribute("AppUserInfoUnit")]
	[Guid("F03986ED-F868-41F5-A772-A64C2F9D1729")]
	public interface IAppUserInfo
	{
		string GetUserName();
	}
}

namespace AppUserInfoUnit.Units
{
	public sealed class AppUserInfoUnit
	{
		static AppUserInfoUnit()
		{
			 // Running this type's own class constructor from inside it returns at once, because
			 // that initialization is already in progress on this thread.
			 RuntimeHelpers.RunClassConstructor(typeof(AppUserInfoUnit).TypeHandle);
			 RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			 RuntimeHelpers.RunClassConstructor(typeof(DelphiUnityUnit.Units.DelphiUnityUnit).TypeHandle);
			init();
		}

		public static void init() { }

		#region Unit Variables

		private static class UnitTypes
		{
			private static IAppUserInfo IAppUserInfo;
			private static TAppUserInfoHelper TAppUserInfoHelper;
		}
		#endregion

	}
}
