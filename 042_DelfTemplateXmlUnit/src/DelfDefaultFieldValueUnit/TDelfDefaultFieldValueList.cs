/*
 * Keeps TDelfDefaultFieldValue items in a TObjectList and gives indexed access to them. Add,
 * Delete, the indexer and Count pass straight through to that list. Dispose releases the list
 * once, and FList must not be used after that.
 */
using Borland.Delphi;
using Borland.Vcl;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using TTClass = Borland.Delphi.TClass;


namespace DelfDefaultFieldValueUnit
{
	[TUnitNameAttribute("DelfDefaultFieldValueUnit")]
	public partial class TDelfDefaultFieldValueList: IDisposable
	{
		/// <summary>
		/// Created in the constructor and freed in Dispose; every member below assumes it is still
		/// live.
		/// </summary>
		internal TObjectList FList;
		internal TDelfDefaultFieldValue GetItem(int Index )
		{
			// No range check here, so out-of-range indexes are left to FList, and the stored
			// object is cast back to TDelfDefaultFieldValue.
			return (TDelfDefaultFieldValue)(FList[Index]) ;
		}
		
		internal void SetItem(int Index, [In] TDelfDefaultFieldValue Value )
		{
			FList[Index] = Value ;
		}
		
		internal int GetCount()
		{
			return FList.Count;
		}
		
		/// <summary>
		/// Set only after FList is freed, so a second Dispose call skips the Free.
		/// </summary>
		protected internal bool Disposed_;
		public TDelfDefaultFieldValueList() : base()
		{
			FList = new TObjectList();
		}
		
		public virtual void  Dispose()
		{
			if (!Disposed_)
			{
				FList.Free();
				Disposed_ = true;
			}
		}
		
		public void  Add(TDelfDefaultFieldValue Value)
		{
			FList.Add(Value);
		}
		
		public void  Delete(int Index)
		{
			// Removes by position, so later items shift down; deleting index 1 of three items
			// moves the old index 2 to index 1.
			FList.Delete(Index);
		}
		
		[Browsable(false)]
		public TDelfDefaultFieldValue this[int Index]
		{
			get
			{
				return GetItem(Index);
			}
			[param: In]
			set
			{
				SetItem(Index, value);
			}
		}
		
		[Browsable(false)]
		public int Count
		{
			get
			{
				return GetCount();
			}
		}
		
		/// <summary>
		/// Goes through TObjectHelper.Free rather than calling Dispose directly.
		/// </summary>
		public void  Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(TTClass))]
		public TTClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4)]
		public static System.String ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName((TTClass) Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(MetaClass Self, [In]System.String Name)
		{
			return TObjectHelper.ClassNameIs((TTClass) Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(TTClass))]
		public static TTClass ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent((TTClass) Self);
		}
		
		[TMethod(4)]
		public static System.Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo((TTClass) Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(MetaClass Self, TTClass AClass)
		{
			return TObjectHelper.InheritsFrom((TTClass) Self, AClass);
		}
		
		[TMethod(4)]
		public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In]System.String AName)
		{
			return TObjectHelper.MethodAddress((TTClass) Self, AName);
		}
		
		[TMethod(4)]
		public static System.String MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TTClass) Self, ACode);
		}
		
		public System.Object FieldAddress([In]System.String AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void  Dispatch(ref System.Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TDelfDefaultFieldValueList()
		{
			// Forces the unit's class constructor to run before this type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DelfDefaultFieldValueUnit.Units.DelfDefaultFieldValueUnit).TypeHandle);;
		}
	}
}
