/*
 * Defines a UI-dispatch contract: a delegate and one parameter are passed to BeginInvoke or
 * Invoke, each optionally with a priority, and IsInUIThread reports the calling thread. The unit
 * class's static constructor forces initialization of the System and DelphiUnityUnit units before
 * calling an empty init.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

//AppModuleHelperAssembly.dll
namespace IDelphiInvokeUIUnit
{
	#region Global Types
	/// <summary>
	/// Values are numbered in alphabetical order of the names, not by urgency, so comparing two
	/// values says nothing about which ranks higher.
	/// </summary>
	[TUnitNameAttribute("IDelphiInvokeUIUnit")]
	public enum TDispatcherPriority : byte
	{
		ApplicationIdle = 0x0,
		Background = 0x1,
		ContextIdle = 0x2,
		DataBind = 0x3,
		Inactive = 0x4,
		Input = 0x5,
		Invalid = 0x6,
		Loaded = 0x7,
		Normal = 0x8,
		Render = 0x9,
		Send = 0xa,
		SystemIdle = 0xb,
	}

	[TUnitNameAttribute("IDelphiInvokeUIUnit")]
	public delegate void TDelphiInvokeUIEvent(object Param);

	#endregion

	#region External Units

	#endregion

	#region Forward Declarations

	#endregion

	[TUnitNameAttribute("IDelphiInvokeUIUnit")]
	[Guid("85E23ACE-3287-469B-9354-1463AA3FD3D4")]
	public interface IDelphiInvokeUI
	{
		void BeginInvoke(TDelphiInvokeUIEvent aEvent, object aParam);
		void Invoke(TDelphiInvokeUIEvent aEvent, object aParam);
		void BeginInvoke(TDelphiInvokeUIEvent aEvent, object aParam, TDispatcherPriority aPriority);
		void Invoke(TDelphiInvokeUIEvent aEvent, object aParam, TDispatcherPriority aPriority);
		bool IsInUIThread();
	}
}

namespace IDelphiInvokeUIUnit.Units
{
	public sealed class IDelphiInvokeUIUnit
	{
		/// <summary>
		/// Forcing this type's own class constructor from inside it returns immediately, since its
		/// initialization is already under way on this thread.
		/// </summary>
		static IDelphiInvokeUIUnit()
		{
			 RuntimeHelpers.RunClassConstructor(typeof(IDelphiInvokeUIUnit).TypeHandle);
			 RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			 RuntimeHelpers.RunClassConstructor(typeof(DelphiUnityUnit.Units.DelphiUnityUnit).TypeHandle);
			init();
		}

		public static void init() { }

		#region Unit Variables

		private static class UnitTypes
		{
			private static TDispatcherPriority TDispatcherPriority;
			private static TDelphiInvokeUIEvent TDelphiInvokeUIEvent;
			private static IDelphiInvokeUI IDelphiInvokeUI;
			private static TDelphiInvokeUIHelper TDelphiInvokeUIHelper;
			private static TDelphiInvokeUIMock TDelphiInvokeUIMock;
		}
		#endregion

	}
}
