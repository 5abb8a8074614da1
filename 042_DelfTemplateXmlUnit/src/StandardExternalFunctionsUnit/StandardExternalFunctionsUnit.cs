/*
 * Implements functions that form scripts call by name: trimming, joining an encoded list,
 * endless-field add and insert, form creation and page navigation. Each function reads its
 * arguments from a TDelfExternalParamAndResult, checks their count and types, does the work and
 * writes a result back into the same object. Navigation does not happen here: the two GotoPage
 * entry points forward to the single handler stored in the static fields FOnGotoPage or
 * FOnGotoPageParentMultiple. Those handlers are registered through the events and setters below.
 * CreateForm does not create the form directly; it pushes a TDelfCreateFormStackObject onto the
 * interface's stack, so the form is created when that command is executed later.
 */
using Borland.Delphi;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using System.ComponentModel;
using Borland.Vcl.Design;
using System.Runtime.CompilerServices;
using CyveviaExternalFunctions;

namespace StandardExternalFunctionsUnit
{
	[TUnitName("StandardExternalFunctionsUnit")]
	public partial class TGotoPageExternalFunction
	{		internal static TGotoPageExternalFunctionEvent FOnGotoPage;

		/// <summary>
		/// Forwards only when Instance &gt; 0, so zero or negative instances are dropped silently;
		/// with no registered handler it reports an error instead.
		/// </summary>
		internal static void DispatchGotoPage(int RootId, string FormId, int Instance, int PageIndex, bool DoReplace)
		{
			if (Instance > 0)
				if (FOnGotoPage != null)
					FOnGotoPage(RootId, FormId, Instance, PageIndex, DoReplace);
				else
					CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, "TGotoPageExternalFunction.DispatchFunction: TGotoPageExternalFunction.OnGotoPage not initialized.", "", "");
		}
		
		/// <summary>
		/// Accepts either one integer (the page) or a string, integer, integer triple (form,
		/// instance, page); a mismatch yields no result.
		/// </summary>
		[TMethod(4u)]
		public static void ExternalGotoPage(TGotoPageExternalFunction.TMetaClass Self, [In] string Name, DelfExternalFunctionUnit.TDelfExternalParamAndResult ParamAndResult)
		{
			bool vIsParentMultipleForm;
			int LInstance;
			int LPage;
			string LForm;
			int LDummyInstance;
			// A single integer argument means the form and instance are taken from the caller's
			// own path and only the page is supplied.
			vIsParentMultipleForm = ParamAndResult.ValidParameters(new int[] {TCyveviaAddIn.edtInteger});
			if ((ParamAndResult.ValidParameters(new int[] { TCyveviaAddIn.edtString, TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtInteger })) || (vIsParentMultipleForm))
			{
				// While the package's states include disDelfMuteState, navigation is skipped but
				// the call still returns true.
				if ((DelfInterfaceUnit.TDelfInterface.GetInstance().GetDelfStates(ParamAndResult.BinPathObj.Package) & DelfInterfaceUnit.TDelfInterfaceStateSet.disDelfMuteState) == 0)
				{
					if (vIsParentMultipleForm)
					{
						// When the one-integer form is used, the caller's own path provides the
						// form id and the instance.
						LPage = ParamAndResult[0].AsIntegerDefault(1);
						LForm = DelfFormsUnit.TDelfForms.GetFormIdFromPath(ParamAndResult.BinPathObj.ToStringPath());
						LInstance = ParamAndResult.BinPathObj.Instance;
					}
					else
					{
						LForm = ParamAndResult[0].AsString;
						LInstance = ParamAndResult[1].AsIntegerDefault(1);
						LPage = ParamAndResult[2].AsIntegerDefault(1);
					}
					// The caller's own instance is passed separately, so the parent-multiple
					// handler can tell which instance made the call.
					LDummyInstance = ParamAndResult.BinPathObj.Instance;
					// The parent-multiple handler takes priority, and the plain handler is used
					// only when it is null. This path calls the handler directly, so the Instance
					// > 0 check in DispatchGotoPage does not apply here.
					if (FOnGotoPageParentMultiple != null)
						FOnGotoPageParentMultiple(ParamAndResult.BinPathObj.Root, LForm, LInstance, LPage, false, LDummyInstance);
					else
						if (FOnGotoPage != null)
							FOnGotoPage(ParamAndResult.BinPathObj.Root, LForm, LInstance, LPage, false);
						else
							CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 0, "TGotoPageExternalFunction.DispatchFunction: TGotoPageExternalFunction.OnGotoPage not initialized.", "", "");
				}
				// True means the arguments were accepted, not that navigation took place.
				ParamAndResult.ResultAsBoolean = true;
			}
			else
				ParamAndResult.ResultAsNothing();
		}
		
		/// <summary>
		/// Accepts only the three-argument form, and routes through DispatchGotoPage with DoReplace
		/// true, so instances of 0 or less are ignored; bad arguments return false.
		/// </summary>
		[TMethod(4u)]
		public static void ExternalGotoPageReplace(TGotoPageExternalFunction.TMetaClass Self, [In] string Name, DelfExternalFunctionUnit.TDelfExternalParamAndResult ParamAndResult)
		{
			int LInstance;
			int LPage;
			string LForm;
			if (ParamAndResult.ValidParameters(new int[] { TCyveviaAddIn.edtString, TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtInteger }))
			{
				if ((DelfInterfaceUnit.TDelfInterface.GetInstance().GetDelfStates(ParamAndResult.BinPathObj.Package) & DelfInterfaceUnit.TDelfInterfaceStateSet.disDelfMuteState) == 0)
				{
					LForm = ParamAndResult[0].AsString;
					LInstance = ParamAndResult[1].AsIntegerDefault(1);
					LPage = ParamAndResult[2].AsIntegerDefault(1);
					DispatchGotoPage(ParamAndResult.BinPathObj.Root, LForm, LInstance, LPage, true);
				}
				ParamAndResult.ResultAsBoolean = true;
			}
			else
				ParamAndResult.ResultAsBoolean = false;
		}
		/// <summary>
		/// Only one handler is held: add overwrites any earlier handler instead of combining, and
		/// remove clears it only when given that same delegate.
		/// </summary>
		[Browsable(false)]
		public static event TGotoPageExternalFunctionEvent OnGotoPage
		{
			// Synchronized on these static accessors locks on the type, so add, remove, get and
			// set are serialised against each other.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnGotoPage(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnGotoPage() == value)
					set_OnGotoPage(null);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static TGotoPageExternalFunctionEvent get_OnGotoPage()
		{
			return FOnGotoPage;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void set_OnGotoPage(TGotoPageExternalFunctionEvent Value)
		{
			FOnGotoPage = Value;
		}
		/// <summary>
		/// Handler used by ExternalGotoPage in preference to FOnGotoPage; it also receives the
		/// calling instance.
		/// </summary>
		internal static TGotoPageParentMultipleExternalFunctionEvent FOnGotoPageParentMultiple;
		[Browsable(false)]
		public static event TGotoPageParentMultipleExternalFunctionEvent OnGotoPageParentMultiple
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				set_OnGotoPageParentMultiple(value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				if (get_OnGotoPageParentMultiple() == value)
					set_OnGotoPageParentMultiple(null);
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static TGotoPageParentMultipleExternalFunctionEvent get_OnGotoPageParentMultiple()
		{
			return FOnGotoPageParentMultiple;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		public static void set_OnGotoPageParentMultiple(TGotoPageParentMultipleExternalFunctionEvent Value)
		{
			FOnGotoPageParentMultiple = Value;
		}
		/// <summary>
		/// This method and the ones below give the class TObject-style members by passing this
		/// object or the Self metaclass to TObjectHelper.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(TGotoPageExternalFunction.TMetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TGotoPageExternalFunction.TMetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TGotoPageExternalFunction.TMetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TGotoPageExternalFunction.TMetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TGotoPageExternalFunction.TMetaClass Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TGotoPageExternalFunction.TMetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TGotoPageExternalFunction.TMetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public  object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public  void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Runs the unit class constructor first, as every class in this file does.
		/// </summary>
		static TGotoPageExternalFunction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.StandardExternalFunctionsUnit).TypeHandle);
		}
	}

	[TUnitName("StandardExternalFunctionsUnit")]
	public partial class TDelfStandardExternalFunctions
	{		public  static bool Added = false;
		/// <summary>
		/// These helpers hand each call straight to TObjectHelper, the same way as those on
		/// TGotoPageExternalFunction.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public Borland.Delphi.__na21253d601aa31a4612b438b ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(TDelfStandardExternalFunctions.TMetaClass Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TDelfStandardExternalFunctions.TMetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(Borland.Delphi.__na21253d601aa31a4612b438b))]
		public static Borland.Delphi.__na21253d601aa31a4612b438b ClassParent(TDelfStandardExternalFunctions.TMetaClass Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TDelfStandardExternalFunctions.TMetaClass Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TDelfStandardExternalFunctions.TMetaClass Self, Borland.Delphi.__na21253d601aa31a4612b438b AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TDelfStandardExternalFunctions.TMetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TDelfStandardExternalFunctions.TMetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public  object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public  void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		static TDelfStandardExternalFunctions()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.StandardExternalFunctionsUnit).TypeHandle);
		}
	}

	
	/// <summary>
	/// Script function "Trim": removes leading and trailing whitespace from its one string
	/// argument.
	/// </summary>
	internal class TTrimExternalFunction : DelfExternalFunctionUnit.TDelfExternalFunction
	{
		internal  const string txtTrim = "Trim";
		public TTrimExternalFunction()
			: base(txtTrim)
		{
		}
		
		public override void DispatchFunction(DelfExternalFunctionUnit.TDelfExternalParamAndResult ParamAndResult)
		{
			// Any argument count other than one, or a non-string argument, yields no result
			// instead of an error.
			if ((ParamAndResult.ParameterCount == 1) && (ParamAndResult[0].ValueType == TCyveviaAddIn.edtString))
			{
				try
				{
					ParamAndResult.ResultAsString = SysUtils.Trim(ParamAndResult[0].AsString);
				}
				catch (Exception ignored0)
				{
					// A non-Exception throw arrives wrapped; it is unwrapped and kept in
					// __n27183e02080b4dd4d85181a9 only while the result is cleared, then that
					// field is reset to null.
					System.Exception LException = ignored0 is RuntimeWrappedException ? (Exception) ((RuntimeWrappedException) ignored0).WrappedException : ignored0;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = LException;
					ParamAndResult.ResultAsNothing();
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				}
			}
			else
				ParamAndResult.ResultAsNothing();
		}
		static TTrimExternalFunction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.StandardExternalFunctionsUnit).TypeHandle);
		}
	}

	
	/// <summary>
	/// Script function "TrimLeft": the same as Trim, but only leading whitespace is removed.
	/// </summary>
	internal class TTrimLeftExternalFunction : DelfExternalFunctionUnit.TDelfExternalFunction
	{
		internal  const string txtTrimLeft = "TrimLeft";
		public TTrimLeftExternalFunction()
			: base(txtTrimLeft)
		{
		}
		
		public override void DispatchFunction(DelfExternalFunctionUnit.TDelfExternalParamAndResult ParamAndResult)
		{
			if ((ParamAndResult.ParameterCount == 1) && (ParamAndResult[0].ValueType == TCyveviaAddIn.edtString))
			{
				try
				{
					ParamAndResult.ResultAsString = SysUtils.TrimLeft(ParamAndResult[0].AsString);
				}
				catch (Exception ignored1)
				{
					System.Exception LException = ignored1 is RuntimeWrappedException ? (Exception) ((RuntimeWrappedException) ignored1).WrappedException : ignored1;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = LException;
					ParamAndResult.ResultAsNothing();
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				}
			}
			else
				ParamAndResult.ResultAsNothing();
		}
		static TTrimLeftExternalFunction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.StandardExternalFunctionsUnit).TypeHandle);
		}
	}

	
	/// <summary>
	/// Script function "TrimRight": the same as Trim, but only trailing whitespace is removed.
	/// </summary>
	internal class TTrimRightExternalFunction : DelfExternalFunctionUnit.TDelfExternalFunction
	{
		internal  const string txtTrimRight = "TrimRight";
		public TTrimRightExternalFunction()
			: base(txtTrimRight)
		{
		}
		
		public override void DispatchFunction(DelfExternalFunctionUnit.TDelfExternalParamAndResult ParamAndResult)
		{
			if ((ParamAndResult.ParameterCount == 1) && (ParamAndResult[0].ValueType == TCyveviaAddIn.edtString))
			{
				try
				{
					ParamAndResult.ResultAsString = SysUtils.TrimRight(ParamAndResult[0].AsString);
				}
				catch (Exception ignored2)
				{
					System.Exception LException = ignored2 is RuntimeWrappedException ? (Exception) ((RuntimeWrappedException) ignored2).WrappedException : ignored2;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = LException;
					ParamAndResult.ResultAsNothing();
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				}
			}
			else
				ParamAndResult.ResultAsNothing();
		}
		static TTrimRightExternalFunction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.StandardExternalFunctionsUnit).TypeHandle);
		}
	}
	
	/// <summary>
	/// Script function "Implode": joins the items of an encoded list into one string, with an
	/// optional separator.
	/// </summary>
	internal class TImplodeExternalFunction : DelfExternalFunctionUnit.TDelfExternalFunction
	{
		internal  const string txtImplode = "Implode";
		public TImplodeExternalFunction()
			: base(txtImplode)
		{
		}
		
		public override void DispatchFunction(DelfExternalFunctionUnit.TDelfExternalParamAndResult ParamAndResult)
		{
			TStringList LStringList;
			int I;
			int FLast;
			String LResult = null;
			// The one-argument form concatenates the items with nothing between them, so ["a",
			// "b"] gives "ab".
			if ((ParamAndResult.ParameterCount == 1) && (ParamAndResult[0].ValueType == DelfTypesUnit.TBinParamObj.vtEncoded))
			{
				try
				{
					LStringList = DelfEncodedUnit.TEncodedParser.ParseAsStringList(ParamAndResult[0].AsEncoded, true, true);
					try
					{
						LResult = SysUtils.EmptyStr;
						for (I = 0, FLast = LStringList.Count-1; I <= FLast; I++)
							LResult = LResult + LStringList.get_Strings(I);
					}
					finally {
						// The finally block sets the result even when the loop throws, but the
						// catch then replaces it with no result; the list is freed on both paths.
						ParamAndResult.ResultAsString = LResult;
						LStringList.Free();
					}
				}
				catch (Exception ignored3)
				{
					System.Exception LException = ignored3 is RuntimeWrappedException ? (Exception) ((RuntimeWrappedException) ignored3).WrappedException : ignored3;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = LException;
					ParamAndResult.ResultAsNothing();
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				}
			}
			else if ((ParamAndResult.ParameterCount == 2) && (ParamAndResult[0].ValueType == DelfTypesUnit.TBinParamObj.vtEncoded) && (ParamAndResult[1].ValueType == TCyveviaAddIn.edtString))
			{
				try
				{
					string LSeparator = ParamAndResult[1].AsString;
					LStringList = DelfEncodedUnit.TEncodedParser.ParseAsStringList(ParamAndResult[0].AsEncoded, true, true);
					try
					{
						LResult = SysUtils.EmptyStr;
						// An empty list gives an empty string. Otherwise the loop adds each item
						// but the last followed by the separator, then adds the last item, so
						// ["a", "b", "c"] with "," gives "a,b,c". A single item skips the loop
						// because FLast is -1.
						if (LStringList.Count > 0)
						{
							for (I = 0, FLast = LStringList.Count-2; I <= FLast; I++)
								LResult = LResult + LStringList.get_Strings(I) + LSeparator;
							LResult = LResult + LStringList.get_Strings(LStringList.Count-1);
						}
					}
					finally {
						ParamAndResult.ResultAsString = LResult;
						LStringList.Free();
					}
				}
				catch (Exception ignored4)
				{
					System.Exception LException = ignored4 is RuntimeWrappedException ? (Exception) ((RuntimeWrappedException) ignored4).WrappedException : ignored4;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = LException;
					ParamAndResult.ResultAsNothing();
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				}
			}
			else
				ParamAndResult.ResultAsNothing();
		}
		static TImplodeExternalFunction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.StandardExternalFunctionsUnit).TypeHandle);
		}
	}
	
	/// <summary>
	/// Script function "EndlessAdd". Its arguments are a form, an instance greater than 0 and two
	/// numbers that become the "sid" and "F" parts of the field address; the result is a boolean.
	/// </summary>
	internal class TEndlessAddExternalFunction : DelfExternalFunctionUnit.TDelfExternalFunction
	{
		internal  const string txtEndlessAdd = "EndlessAdd";
		public TEndlessAddExternalFunction()
			: base(txtEndlessAdd)
		{
		}
		
		public override void DispatchFunction(DelfExternalFunctionUnit.TDelfExternalParamAndResult ParamAndResult)
		{
			bool LResult = false;
			DelfAddressUnit.IDelfAddress LAddress;
			if ((ParamAndResult.ValidParameters(new int[] {TCyveviaAddIn.edtString, TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtInteger})) && (ParamAndResult[1].AsInteger > 0))
			{
				try
				{
					// The address uses the caller's package and root; the arguments ("ORDER", 1,
					// 3, 7) build the strings "sid3" and "F7".
					LAddress = DelfAddressUnit.TDelfAddressFactory.New(ParamAndResult.BinPathObj.Package, ParamAndResult.BinPathObj.Root, ParamAndResult[0].AsString, ParamAndResult[1].AsInteger, "sid" + SysUtils.IntToStr(ParamAndResult[2].AsInteger), "", "", -1, "F" + SysUtils.IntToStr(ParamAndResult[3].AsInteger), "", true);
					// If the address cannot be built or the add throws, the exception is swallowed
					// and the result stays false.
					LResult = DelfFieldsUnit.TDelfFields.EndlessAdd(LAddress);
				}
				catch (Exception ignored5)
				{
					System.Exception LException = ignored5 is RuntimeWrappedException ? (Exception) ((RuntimeWrappedException) ignored5).WrappedException : ignored5;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = LException;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				}
			}
			else
				CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 10338, txtEndlessAdd, "", "");
			ParamAndResult.ResultAsBoolean = LResult;
		}
		static TEndlessAddExternalFunction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.StandardExternalFunctionsUnit).TypeHandle);
		}
	}
	
	/// <summary>
	/// Script function "EndlessInsert": the same arguments as EndlessAdd plus a fifth integer, the
	/// row to insert at, which must be 0 or more.
	/// </summary>
	internal class TEndlessInsertExternalFunction : DelfExternalFunctionUnit.TDelfExternalFunction
	{
		internal  const string txtEndlessInsert = "EndlessInsert";
		public TEndlessInsertExternalFunction()
			: base(txtEndlessInsert)
		{
		}
		
		public override void DispatchFunction(DelfExternalFunctionUnit.TDelfExternalParamAndResult ParamAndResult)
		{
			bool LResult = false;
			DelfAddressUnit.IDelfAddress LAddress;
			if ((ParamAndResult.ValidParameters(new int[] {TCyveviaAddIn.edtString, TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtInteger, TCyveviaAddIn.edtInteger})) && (ParamAndResult[1].AsInteger > 0) && (ParamAndResult[4].AsInteger >= 0))
			{
				try
				{
					LAddress = DelfAddressUnit.TDelfAddressFactory.New(ParamAndResult.BinPathObj.Package, ParamAndResult.BinPathObj.Root, ParamAndResult[0].AsString, ParamAndResult[1].AsInteger, "sid" + SysUtils.IntToStr(ParamAndResult[2].AsInteger), "", "", -1, "F" + SysUtils.IntToStr(ParamAndResult[3].AsInteger), "", true);
					// The field address is first resolved to its endless address; the row is set
					// on that resolved address before the insert.
					LAddress = DelfFieldsUnit.TDelfFields.GetEndlessAddress(LAddress);
					LAddress.BinPath.Row = ParamAndResult[4].AsInteger;
					LResult = DelfFieldsUnit.TDelfFields.EndlessInsert(LAddress);
				}
				catch (Exception ignored6)
				{
					System.Exception LException = ignored6 is RuntimeWrappedException ? (Exception) ((RuntimeWrappedException) ignored6).WrappedException : ignored6;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = LException;
					Borland.Delphi.Units.System.__n27183e02080b4dd4d85181a9 = null;
				}
			}
			else
				CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 10338, txtEndlessInsert, "", "");
			ParamAndResult.ResultAsBoolean = LResult;
		}
		static TEndlessInsertExternalFunction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.StandardExternalFunctionsUnit).TypeHandle);
		}
	}
	
	/// <summary>
	/// Script function "CreateForm": queues creation of a form instance and returns the instance
	/// number.
	/// </summary>
	internal class TCreateFormExternalFunction : DelfExternalFunctionUnit.TDelfExternalFunction
	{
		internal  const string txtCreateForm = "CreateForm";
		public TCreateFormExternalFunction()
			: base(txtCreateForm)
		{
		}
		
		public override void DispatchFunction(DelfExternalFunctionUnit.TDelfExternalParamAndResult ParamAndResult)
		{
			int LInstance = 0;
			string LForm;
			int LDummyInstance;
			if (ParamAndResult.ValidParameters(new int[] {TCyveviaAddIn.edtString, TCyveviaAddIn.edtInteger}))
			{
				// The form id is upper-cased before it is queued.
				LForm = SysUtils.UpperCase(ParamAndResult[0].AsString);
				LDummyInstance = ParamAndResult[1].AsInteger;
				// An empty form id or an instance of 0 or less reports error 10338 and returns 0.
				if ((LForm != "") && (LDummyInstance > 0))
				{
					// Only queues the command; the form is created later, when the stack object
					// executes and finds the package still present.
					DelfInterfaceUnit.TDelfInterface.GetInstance().Stack.Push(new DelfStackUnit.TDelfCreateFormStackObject(ParamAndResult.BinPathObj.Package, ParamAndResult.BinPathObj.Root, LForm, LDummyInstance));
					LInstance = LDummyInstance;
				}
				else
					CYVEVIAMessagesUnit.TMEPMessages.ErrMsg(CYVEVIAMessagesUnit.TErrMsgKind.emsgError, 10338, txtCreateForm, "", "");
			}
			// The result is the requested instance once it has been queued, and 0 otherwise; wrong
			// argument types return 0 without an error message.
			ParamAndResult.ResultAsInteger = LInstance;
		}
		static TCreateFormExternalFunction()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.StandardExternalFunctionsUnit).TypeHandle);
		}
	}
}
