/*
 * Declares helper classes for TDelfAttributeObserver and its nested TObserver, each derived from a
 * Borland.Delphi base class. Each helper records the type handle of the class it serves. Its
 * static constructor creates one helper instance and then forces that class's static constructor
 * to run. A virtual method builds new instances, passing any arguments through unchanged.
 */
using System;
using DelfInterfaceUnit;
using DelfTypesUnit;
using Borland.Vcl;
namespace DelfAttributeObserverUnit
{
	[Borland.Delphi.TUnitName("DelfAttributeObserverUnit")]
	public partial class TDelfAttributeObserver :  DelfInterfaceUnit.INotifyApp, IDisposable
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class ce : Borland.Delphi.__na21253d601aa31a4612b438b
		{
			public ce()
			{
				FInstanceTypeHandle = typeof(TDelfAttributeObserver).TypeHandle;
			}
			static ce()
			{
				hb = new TDelfAttributeObserver.ce();
				// Ensures the observer's static constructor has run by the time this helper's
				// static initialization finishes.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDelfAttributeObserver).TypeHandle);/*ClassConstructor*/
			}
			public virtual object __n44d8890f883820620ec58307()
			{
				return new TDelfAttributeObserver();
			}
		}

		internal partial class TObserver : IDisposable
		{
			[System.Runtime.InteropServices.ComVisible(false)]
			[System.CLSCompliant(false)]
			public class cl : Borland.Delphi.__na21253d601aa31a4612b438b
			{
				public cl()
				{
					FInstanceTypeHandle = typeof(TDelfAttributeObserver.TObserver).TypeHandle;
				}
				static cl()
				{
					hi = new TDelfAttributeObserver.TObserver.cl();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDelfAttributeObserver.TObserver).TypeHandle);/*ClassConstructor*/
				}
				/// <summary>
				/// aFreeBinPath declares a default of true. All four arguments go straight to the
				/// TObserver constructor.
				/// </summary>
				public virtual object __n44d8890f883820620ec58307(DelfTypesUnit.TBinPathObj aBinPath, object aReference, bool aOwnsReference, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool aFreeBinPath)
				{
					return new TDelfAttributeObserver.TObserver(aBinPath, aReference, aOwnsReference, aFreeBinPath);
				}
			}
		}
	}
}
