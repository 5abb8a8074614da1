/*
 * Answers numeric lookups by summing values of visual rows drawn from a fixed set of row managers.
 * A lookup takes a TRowManagerFieldAddress's row ids, collects the matching rows from every
 * manager into one list, and adds up each row's value for the chosen year. Only float queries and
 * AnythingIn use this path; ValueType reports float. The remaining members forward to
 * TObjectHelper so the class offers the usual Delphi object operations.
 */
namespace UserFieldRowManagerFrameUnit
{
	using System;
	using System.Windows.Forms;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using Borland.Vcl;
	using Borland.Delphi;
	[Borland.Delphi.TUnitName("UserFieldRowManagerFrameUnit")]
	public partial class TRowManagerFieldDataProviderItem : DataProviderItemInterfaceUnit.IDataProviderItem
	{
		/// <summary>
		/// The managers searched by GetValue, in array order. Set once by the constructor.
		/// </summary>
		internal CustomVisualRows.TCustomVisualRowManager[] FRowManagers;
		/// <summary>
		/// Returns the summed value and sets aNoValue when no rows were found. A zero sum with
		/// found rows leaves aNoValue false.
		/// </summary>
		internal double GetValue(TRowManagerFieldAddress aAddress, out bool aNoValue)
		{
			double result = 0;
			int i;
			TObjectList AList;
			AccountRowManagerTypes.TARMValues AValues;
			int Year;
			aNoValue = true;
			// With no row ids the result is 0 and aNoValue stays true, and no manager is
			// consulted.
			if (aAddress.FRowIds.Count > 0)
			{
				// Created with false, so the list does not own the rows and freeing it leaves them
				// alive.
				AList = new TObjectList(false);
				AValues = new AccountRowManagerTypes.TARMValues();
				try
				{
					// Every manager is given the same AList, so rows from all managers end up in
					// one list.
					for (i = 0; i <= (FRowManagers != null ? FRowManagers.Length : 0) - 1; i++)
						ChooseRowManagerRowFrameUnit.TChooseRowManagerRowFrame.GetRows(aAddress.FRowIds, AList, FRowManagers[i]);
					aNoValue = AList.Count == 0;
					Year = aAddress.Year;
					// An opening value is read from the next year's slot. Example: Year 10 with
					// GetClosing false reads AValues[11], and with GetClosing true it reads
					// AValues[10].
					if (!aAddress.GetClosing)
						Year++;
					for (i = 0; i <= AList.Count - 1; i++)
					{
						ChooseRowManagerRowFrameUnit.TChooseRowManagerRowFrame.GetRowValues((CustomVisualRows.TCustomVisualRow)AList.get_Items(i), AValues);
						// The running total is added as Currency and converted back to double, so
						// each step keeps Currency's four-decimal precision.
						result = (double)((Currency)result + AValues[Year]);
					}
				}
				finally
				{
					// Runs even if gathering rows throws, so the helper objects are released on
					// every path.
					AValues.Free();
					AList.Free();
				}
			}
			return result;
		}
		internal void PatchAddress(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, TRowManagerFieldAddress Address)
		{
		}
		/// <summary>
		/// Ends with FRowManagers holding a copy of the arguments in the same order. A null
		/// argument array gives an empty array, and GetValue then finds no rows.
		/// </summary>
		public TRowManagerFieldDataProviderItem(params CustomVisualRows.TCustomVisualRowManager[] aRowManagers)
		{
			if (aRowManagers != null)
				aRowManagers = (CustomVisualRows.TCustomVisualRowManager[])aRowManagers.Clone();
			int Count = aRowManagers != null ? aRowManagers.Length : 0;
			CustomVisualRows.TCustomVisualRowManager[] NewManagers = new CustomVisualRows.TCustomVisualRowManager[Count];
			if (Count > 0 && FRowManagers != null)
				System.Array.Copy((System.Array)FRowManagers, (System.Array)NewManagers, System.Math.Min(FRowManagers.Length, Count));
			FRowManagers = NewManagers;
			for (int i = 0; i <= FRowManagers.Length - 1; i++)
				FRowManagers[i] = aRowManagers[i];
		}
		public Object GetAsObject()
		{
			Object result = this;
			return result;
		}
		public bool HandleFactoryId([In] String FactoryId)
		{
			// True only when the comparison of FactoryId with "RMFA" returns 0.
			bool result = Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FactoryId, "RMFA") == 0;
			return result;
		}
		public bool InitSectionData([In] String SectionData)
		{
			String Message = "Call to TRowManagerFieldDataProviderItem.InitSectionData(\"%s\")";
			object[] Args = new object[1];
			Args[0] = SectionData;
			throw new Exception(Borland.Vcl.Units.SysUtils.Format(Message, Args));
		}
		public bool DoneSectionData([In] String SectionData)
		{
			String Message = "Call to TRowManagerFieldDataProviderItem.DoneSectionData(\"%s\")";
			object[] Args = new object[1];
			Args[0] = SectionData;
			throw new Exception(Borland.Vcl.Units.SysUtils.Format(Message, Args));
		}
		/// <summary>
		/// The address must wrap a TRowManagerFieldAddress. The computed sum is discarded, and the
		/// answer is true when at least one row was found.
		/// </summary>
		public bool AnythingIn(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address, [DefaultParameterValue(false)] bool EmptyIsAnything)
		{
			bool result;
			bool NoValue;
			GetValue((TRowManagerFieldAddress)Address.GetAsObject(), out NoValue);
			result = !NoValue;
			return result;
		}
		public bool ValueAsBoolean(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
		{
			bool result = false;
			return result;
		}
		public TDateTime ValueAsDateTime(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
		{
			TDateTime result = (TDateTime)0;
			return result;
		}
		/// <summary>
		/// Returns the sum, or 0 when no rows match. Use AnythingIn to tell a missing value apart
		/// from a true zero.
		/// </summary>
		public double ValueAsFloat(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
		{
			double result;
			bool NoValue;
			result = GetValue((TRowManagerFieldAddress)Address.GetAsObject(), out NoValue);
			return result;
		}
		public int ValueAsInteger(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
		{
			int result = 0;
			return result;
		}
		public String ValueAsString(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
		{
			String result = "";
			return result;
		}
		/// <summary>
		/// Reports float for every address, which matches ValueAsFloat being the accessor that
		/// computes a value.
		/// </summary>
		public CyveviaAddressInterfaceUnit.TAddressType ValueType(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress Address)
		{
			CyveviaAddressInterfaceUnit.TAddressType result = CyveviaAddressInterfaceUnit.TAddressType.atFloat;
			return result;
		}
		/// <summary>
		/// The address must wrap a TRowManagerFieldAddress, or the cast throws before PatchAddress
		/// runs.
		/// </summary>
		public LoopIteratorInterfaceUnit.ILoopIterator GetLoopIterator(LoopIteratorStackUnit.TLoopIteratorStack PrevLoopIterators, ProviderDefaultListUnit.TProviderDefaultList ProviderDefaultList, CyveviaAddressInterfaceUnit.ICyveviaAddress LoopAddress)
		{
			TRowManagerFieldAddress Address;
			LoopIteratorInterfaceUnit.ILoopIterator result = null;
			Address = (TRowManagerFieldAddress)LoopAddress.GetAsObject();
			PatchAddress(PrevLoopIterators, ProviderDefaultList, Address);
			return result;
		}
		/// <summary>
		/// This member and those below forward to TObjectHelper. The static ones take the class
		/// reference as Self and cast it before forwarding.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free((Object)this);
		}
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType((Object)this);
		}
		[Borland.Delphi.TMethod(4u)]
		public static string ClassName(TRowManagerFieldDataProviderItem.it Self)
		{
			return TObjectHelper.ClassName((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
		}
		[Borland.Delphi.TMethod(4u)]
		public static bool ClassNameIs(TRowManagerFieldDataProviderItem.it Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((Borland.Delphi.__na21253d601aa31a4612b438b)Self, Name);
		}
		[Borland.Delphi.TMethod(4u)]
		[return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TRowManagerFieldDataProviderItem.it Self)
		{
			return TObjectHelper.ClassParent((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
		}
		[Borland.Delphi.TMethod(4u)]
		public static Type ClassInfo(TRowManagerFieldDataProviderItem.it Self)
		{
			return TObjectHelper.ClassInfo((Borland.Delphi.__na21253d601aa31a4612b438b)Self);
		}
		[Borland.Delphi.TMethod(4u)]
		public static bool InheritsFrom(TRowManagerFieldDataProviderItem.it Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AClass);
		}
		[Borland.Delphi.TMethod(4u)]
		public static MemberInfo MethodAddress(TRowManagerFieldDataProviderItem.it Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((Borland.Delphi.__na21253d601aa31a4612b438b)Self, AName);
		}
		[Borland.Delphi.TMethod(4u)]
		public static string MethodName(TRowManagerFieldDataProviderItem.it Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((Borland.Delphi.__na21253d601aa31a4612b438b)Self, ACode);
		}
		public Object FieldAddress([In] String AName)
		{
			return TObjectHelper.FieldAddress((Object)this, AName);
		}
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch((Object)this, ref Message);
		}
		/// <summary>
		/// Forces the UserFieldRowManagerFrameUnit class constructor to run before this type is
		/// first used.
		/// </summary>
		static TRowManagerFieldDataProviderItem()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UserFieldRowManagerFrameUnit.Units.UserFieldRowManagerFrameUnit).TypeHandle);
		}
	}
}
