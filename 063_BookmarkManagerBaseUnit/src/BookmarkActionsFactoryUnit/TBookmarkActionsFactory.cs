/*
 * Keeps a process-wide registry that maps string ids to action metaclasses and builds bookmark
 * actions from those ids. GetList creates the shared sorted list on first use. RegisterAction
 * wraps each metaclass in a TItem that is stored as the object of its list entry. CreateAction
 * finds an id by binary search and calls the metaclass constructor with the id and the bookmark.
 * UnregisterAction and DeletList free the TItem wrappers themselves before dropping their entries
 * or the list.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using BookmarkManagerBaseUnit;

namespace BookmarkActionsFactoryUnit
{
	public partial class TBookmarkActionsFactory
	{
		
		/// <summary>
		/// Shared by every static member and null until the first GetList call. After DeletList it
		/// is null again, and the next GetList builds a new list.
		/// </summary>
		internal static TStringList FList;
		
		
		internal static TStringList GetList()
		{
			TStringList Result = default(TStringList);
			if (FList == null)
			{
				FList = new TStringList();
				// Sorting is needed for Find's binary search. With dupError, registering an id
				// that is already present raises an exception instead of adding a second entry.
				FList.Sorted = true;
				FList.Duplicates = TDuplicates.dupError;
			}
			Result = FList;
			return Result;
		}
		
		
		internal static void DeletList()
		{
			int i = 0;
			if (FList != null)
			{
				for (i = 0; i <= FList.Count - 1; i++)
				{
					// Each entry's object is a TItem created by RegisterAction, so it is freed
					// here before the list goes away.
					TObjectHelper.Free(FList.get_Objects(i));
				}
				object listObj = FList;
				SysUtils.FreeAndNil(ref listObj);
				// FreeAndNil leaves listObj null, so FList becomes null and a later GetList starts
				// over with an empty list.
				FList = listObj as TStringList;
			}
		}
		
		
		// Index für Liste hinzufügen
		public static void RegisterAction(TBookmarkAction.TMetaClass Action, [In] string Id)
		{
			// GetList is called first so that the list exists. A duplicate Id raises before the
			// entry is added.
			GetList().AddObject(Id, new TItem(Action));
		}

		
		// Index von Liste entfernen
		public static void UnregisterAction([In] string Id)
		{
			int idx = 0;
			// Find returns false for an unknown Id, and the call then does nothing. Going through
			// GetList guarantees that FList is not null for the lines below.
			if (GetList().Find(Id, out idx))
			{
				// The wrapper is freed while idx still points at it, and only then is the entry
				// removed.
				TObjectHelper.Free(FList.get_Objects(idx));
				FList.Delete(idx);
			}
		}
		
		
		// Aktion bilden
		public static TBookmarkAction CreateAction([In] string Id, TBookmarkBase aBookmark)
		{
			TBookmarkAction Result = default(TBookmarkAction);
			int idx = 0;
			if (GetList().Find(Id, out idx))
			{
				// The stored metaclass constructs the concrete action subclass, which receives the
				// same Id and the owning bookmark.
				Result = ((TItem)FList.get_Objects(idx)).Action.Create(Id, aBookmark) as TBookmarkAction;
			}
			else
			{
				// An unregistered Id gives null, which ReadActions checks for and skips.
				Result = null;
			}
			
			return Result;
		}
		internal partial class TItem
		{
			
			/// <summary>
			/// Holds a metaclass as an object so that it fits in a TStringList entry; CreateAction
			/// reads Action back to instantiate it.
			/// </summary>
			public TItem(TBookmarkAction.TMetaClass aAction)
			{
				Action = aAction;
			}
			
			public void Free()
			{
				TObjectHelper.Free(this);
			}
			
			[return: Borland.Delphi.TAliasType(typeof(TClass))]
			public TClass ClassType()
			{
				return TObjectHelper.ClassType(this);
			}
			
			[TMethod(4u)]
			public static string ClassName(TMetaClass Self)
			{
				return TObjectHelper.ClassName(Self);
			}
			
			[TMethod(4u)]
			public static bool ClassNameIs(TMetaClass Self, [In] string Name)
			{
				return TObjectHelper.ClassNameIs(Self, Name);
			}
			
			[TMethod(4u)]
			[return: Borland.Delphi.TAliasType(typeof(TClass))]
			public static TClass ClassParent(TMetaClass Self)
			{
				return TObjectHelper.ClassParent(Self);
			}
			
			[TMethod(4u)]
			public static System.Type ClassInfo(TMetaClass Self)
			{
				return TObjectHelper.ClassInfo(Self);
			}
			
			[TMethod(4u)]
			public static bool InheritsFrom(TMetaClass Self, TClass AClass)
			{
				return TObjectHelper.InheritsFrom(Self, AClass);
			}
			
			[TMethod(4u)]
			public static System.Reflection.MemberInfo MethodAddress(TMetaClass Self, [In] string AName)
			{
				return TObjectHelper.MethodAddress(Self, AName);
			}
			
			[TMethod(4u)]
			public static string MethodName(TMetaClass Self, System.Reflection.MemberInfo ACode)
			{
				return TObjectHelper.MethodName(Self, ACode);
			}
			
			public object FieldAddress([In] string AName)
			{
				return TObjectHelper.FieldAddress(this, AName);
			}
			
			public void Dispatch(ref object Message)
			{
				TObjectHelper.Dispatch(this, ref Message);
			}
		}
		static TBookmarkActionsFactory()
		{
			// Forces the unit's class constructor to run before any member of this type is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BookmarkActionsFactoryUnit.Units.BookmarkActionsFactoryUnit).TypeHandle);
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: Borland.Delphi.TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(TMetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TMetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(TClass))]
		public static TClass ClassParent(TMetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TMetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TMetaClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TMetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TMetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
