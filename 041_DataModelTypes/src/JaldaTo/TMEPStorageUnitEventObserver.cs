/*
 * Keeps, for each storage unit, its own set of method callbacks, so that an event raised for one
 * unit reaches only that unit's subscribers. FList holds one TStorageUnitEvent per distinct unit;
 * every public path first finds that entry through a linear scan in GetStorageUnitEvent. Add_
 * creates an entry on the first subscription, and Remove_ drops it once its last callback is gone.
 * DoEvent forwards arguments to the matching entry, and does nothing for a unit that has no entry.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;

namespace JaldaTo {
	[TUnitNameAttribute("JaldaTo")]
	public class TMEPStorageUnitEventObserver : object, IDisposable {
		internal Borland.Vcl.TObjectList FList;
		protected internal bool Disposed_;
		/// <summary>
		/// Exposes the base observer's Add_ and Remove_ as public methods so the outer class can
		/// manage callbacks.
		/// </summary>
		internal class TMyEventObserver : EventObserverUnit.TEventObserver {
			public void Add([In] TMethod aMethod) {
				base.Add_(aMethod);
			}
			public void Remove([In] TMethod aMethod) {
				base.Remove_(aMethod);
			}
			
			public TMyEventObserver() : base() {
			}
		}
		
		/// <summary>
		/// Pairs one storage unit with the observer that holds its callbacks.
		/// </summary>
		internal class TStorageUnitEvent : object, IDisposable {
			public TMyEventObserver EventObserver;
			public PelviZo.TMEPStorageUnit StorageUnit;
			protected internal bool Disposed_;
			public TStorageUnitEvent(PelviZo.TMEPStorageUnit aStorageUnit, TMEPStorageUnitEventObserver aOwner) : base() {
				StorageUnit = aStorageUnit;
				EventObserver = new TMyEventObserver();
			}
			public virtual void Dispose() {
				if (!Disposed_) {
					EventObserver.Free();
					Disposed_ = true;
				}
			}
			public void Free() {
				TObjectHelper.Free(this);
			}
			[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
public __na21253d601aa31a4612b438b ClassType() {
				return TObjectHelper.ClassType(this);
			}
			public object FieldAddress([In] string AName) {
				return TObjectHelper.FieldAddress(this, AName);
			}
			public void Dispatch(ref object Message) {
				TObjectHelper.Dispatch(this, ref Message);
			}
		}
		
		/// <summary>
		/// Matches with Object.Equals, so the unit's own equality decides the match, and a null
		/// unit matches an entry stored for null. Returns the first match, or null when there is
		/// none.
		/// </summary>
		internal TMEPStorageUnitEventObserver.TStorageUnitEvent GetStorageUnitEvent(PelviZo.TMEPStorageUnit aStorageUnit) {
			for (int I = 0; I <= FList.Count - 1; I++) {
				TMEPStorageUnitEventObserver.TStorageUnitEvent Event = (TMEPStorageUnitEventObserver.TStorageUnitEvent)FList.get_Items(I);
				if (Object.Equals(Event.StorageUnit, aStorageUnit)) {
					return Event;
				}
			}
			return null;
		}
		
		/// <summary>
		/// Two calls for the same unit share one entry: the first call creates it and adds it to
		/// FList, and the second only adds the method.
		/// </summary>
		protected internal void Add_(PelviZo.TMEPStorageUnit aStorageUnit, [In] TMethod aMethod) {
			TMEPStorageUnitEventObserver.TStorageUnitEvent Event = GetStorageUnitEvent(aStorageUnit);
			if (Event == null) {
				Event = new TMEPStorageUnitEventObserver.TStorageUnitEvent(aStorageUnit, this);
				FList.Add(Event);
			}
			Event.EventObserver.Add(aMethod);
		}
		
		/// <summary>
		/// If the unit has one callback and that callback is removed, the count drops to zero and
		/// the entry leaves FList, so a later Add_ builds a new entry. An unknown unit is ignored.
		/// </summary>
		protected internal void Remove_(PelviZo.TMEPStorageUnit aStorageUnit, [In] TMethod aMethod) {
			TMEPStorageUnitEventObserver.TStorageUnitEvent Event = GetStorageUnitEvent(aStorageUnit);
			if (Event != null) {
				Event.EventObserver.Remove(aMethod);
				if (Event.EventObserver.Count == 0) {
					FList.Remove(Event);
				}
			}
		}
		
	public TMEPStorageUnitEventObserver() : base() {
			FList = new Borland.Vcl.TObjectList();
		}
		
		public virtual void Dispose() {
			if (!Disposed_) {
				FList.Free();
				Disposed_ = true;
			}
		}
		
		/// <summary>
		/// Drops the unit's whole entry, whatever its callback count.
		/// </summary>
		public void RemoveObservers(PelviZo.TMEPStorageUnit aStorageUnit) {
			TMEPStorageUnitEventObserver.TStorageUnitEvent Event = GetStorageUnitEvent(aStorageUnit);
			if (Event != null) {
				FList.Remove(Event);
			}
		}
		
		/// <summary>
		/// Args go only to the observers registered for this unit.
		/// </summary>
		public void DoEvent(PelviZo.TMEPStorageUnit aStorageUnit, [In] params object[] Args) {
			TMEPStorageUnitEventObserver.TStorageUnitEvent Event = GetStorageUnitEvent(aStorageUnit);
			if (Event != null) {
				Event.EventObserver.DoEvent(Args);
			}
		}
		public void Free() {
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(__na21253d601aa31a4612b438b))]
public __na21253d601aa31a4612b438b ClassType() {
			return TObjectHelper.ClassType(this);
		}
		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
