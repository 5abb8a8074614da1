/*
 * Keeps a list of method pointers without duplicates. DoEvent calls each one with the same
 * arguments, starting with the last one added. Add_ and Remove_ change the list, and Dispose frees
 * it once.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace EventObserverUnit {
	/// <summary>
	/// A list of method pointers; DoEvent calls each with the event's arguments.
	/// </summary>
	[TUnitNameAttribute("EventObserverUnit")]
	public class TEventObserver : object, IDisposable {
		internal Borland.Vcl.TList FList;
		protected internal bool Disposed_;

		[ComVisible(false), CLSCompliant(false)]
		public class __ne307fea0f5e7794e7f44a1e0 : __na21253d601aa31a4612b438b {
			static __ne307fea0f5e7794e7f44a1e0() {
				__nb235c1e93c71e7796b98d39c = new __ne307fea0f5e7794e7f44a1e0();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TEventObserver).TypeHandle);
			}
			public __ne307fea0f5e7794e7f44a1e0() { FInstanceTypeHandle = typeof(TEventObserver).TypeHandle; }
			public static __ne307fea0f5e7794e7f44a1e0 __nb235c1e93c71e7796b98d39c;
		}

		public TEventObserver() : base() {
			FList = new Borland.Vcl.TList();
		}

		protected internal void Add_([In] TMethod aMethod) {
			// A method already in the list is not added again, so it runs once per event.
			if (FList.IndexOf(aMethod) < 0) {
				FList.Add(aMethod);
			}
		}

		protected internal void Remove_([In] TMethod aMethod) {
			FList.Remove(aMethod);
		}

		public int Count {
			get { return FList.Count; }
		}

		public void DoEvent([In] params object[] Args) {
			// Walks from the last entry down; the index check skips a slot that removals during an
			// earlier call have left past the end.
			for (int I = FList.Count - 1; I >= 0; I--) {
				if (I < FList.Count) {
					((TMethod)FList.get_Items(I)).Invoke(Args);
				}
			}
		}

		public virtual void Dispose() {
			// The flag makes repeated Dispose calls free the list only once.
			if (!Disposed_) {
				FList.Free();
				Disposed_ = true;
			}
		}

		public void Free() {
			TObjectHelper.Free(this);
		}
	}
}
