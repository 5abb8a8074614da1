/*
 * Declares the abstract row manager and a nested event observer, each paired with a nested
 * descriptor class. Each descriptor keeps one shared instance that records the described type's
 * handle and points to its parent descriptor's shared instance. Loading a descriptor creates that
 * instance and then forces the described type's static constructor to run.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Borland.Delphi;

namespace CustomDataRows
{
	/// <summary>
	/// Generic data-row manager. Delphi: <c>TCustomDataRowManager = class abstract (TRowManager)</c>.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("CustomDataRows")]
	public abstract partial class TCustomDataRowManager : RowUnit.TRowManager
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public class u : RowUnit.TRowManager.__n423c5eac5f62da2414ede7a9
		{
			public static u of;
			public u()
			{
				FInstanceTypeHandle = typeof(TCustomDataRowManager).TypeHandle;
				// Points to the parent descriptor's shared instance, linking each descriptor to
				// the one above it.
				FClassParent = RowUnit.TRowManager.__n423c5eac5f62da2414ede7a9.__nb235c1e93c71e7796b98d39c;
			}
			static u()
			{
				of = new TCustomDataRowManager.u();
				// Runs after of is assigned, so code in the manager's static constructor can
				// already reach it.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDataRowManager).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307()
			{
				// Returns null because the manager is abstract and cannot be instantiated; the
				// observer's descriptor instead returns a new observer.
				return null;
			}
			public virtual System.String GetRMKind() { return null; }
		}

		// --- Event observer ---
		internal class TCDREventObserver : EventObserverUnit.TEventObserver
		{
			[System.Runtime.InteropServices.ComVisible(false)]
			[System.CLSCompliant(false)]
			public class ie : EventObserverUnit.TEventObserver.__ne307fea0f5e7794e7f44a1e0
			{
				public static ie wn;
				public ie()
				{
					FInstanceTypeHandle = typeof(TCustomDataRowManager.TCDREventObserver).TypeHandle;
					FClassParent = EventObserverUnit.TEventObserver.__ne307fea0f5e7794e7f44a1e0.__nb235c1e93c71e7796b98d39c;
				}
				static ie()
				{
					wn = new TCustomDataRowManager.TCDREventObserver.ie();
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomDataRowManager.TCDREventObserver).TypeHandle);
				}
				public virtual object __n44d8890f883820620ec58307()
				{
					return new TCustomDataRowManager.TCDREventObserver();
				}
			}
		}
	}
}
