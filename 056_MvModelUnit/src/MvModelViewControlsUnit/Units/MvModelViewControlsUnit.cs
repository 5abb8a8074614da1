/*
 * Shared resources and helpers for the model-view controls. The static constructor runs
 * InitializeResources. That registers a base column handler with the endless grid registry, loads
 * three checkbox bitmaps from embedded resources and creates the date format handler.
 * GetMVAddressFromControl turns a bound control into its full model address, prefixed by the base
 * address of its enclosing view. Finalization frees the bitmaps, so it belongs after
 * InitializeResources and after the last drawing that uses them.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using MvViewUnit;
using MvViewUnit.Units;
using MvModelUnit;
using MvModelUnit.Units;
using MvEndlessControlUnit;
using MvEndlessControlUnit.Units;
using MvMemoEditFormUnit.Units;

namespace MvModelViewControlsUnit.Units
{
public static class MvModelViewControlsUnit
{
	#region unit main

	/// <summary>
	/// Resource key in the form unit name, colon, identifier.
	/// </summary>
	[TResourceKeyStringAttribute()]
	public const string ConvertTextToDateError = "MvModelViewControlsUnit:ConvertTextToDateError";

	/// <summary>
	/// Declared as a byte, so the default can never exceed 255.
	/// </summary>
	public const byte MvStrPickerButtonDefaultWidth = 20;

	/// <summary>
	/// Set to a TDateFormatHandler in InitializeResources.
	/// </summary>
	internal static IDateFormatHandler DateFormatHandler;

	internal static TBitmap Check_CheckBox;

	internal static TBitmap Uncheck_CheckBox;

	internal static TBitmap Grayed_CheckBox;

	static MvModelViewControlsUnit()
	{
		InitializeResources();
	}

	/// <summary>
	/// The type checks run in order and the first match supplies the address. Any other control
	/// type yields an empty string. Example: an address of "Name" in a view whose BaseAddress is
	/// "Customer" returns "Customer/Name". Without a view, the bare "Name" is returned.
	/// </summary>
	public static string GetMVAddressFromControl(TControl AControl)
	{
		string Result;
		TView View;
		if (AControl is TBaseMvEdit)
		{
			Result = (AControl as TBaseMvEdit).Address;
		}
		else if (AControl is TBaseMvComboBox)
		{
			Result = (AControl as TBaseMvComboBox).Address;
		}
		else if (AControl is TMvCheckBox)
		{
			Result = (AControl as TMvCheckBox).Address;
		}
		else if (AControl is TMvDateTimePicker)
		{
			Result = (AControl as TMvDateTimePicker).Address;
		}
		else if (AControl is TMvEndless)
		{
			Result = (AControl as TMvEndless).Address;
		}
		else if (AControl is TMvMemo)
		{
			Result = (AControl as TMvMemo).Address;
		}
		else
		{
			Result = "";
		}
		// An empty address skips the view lookup and stays empty rather than becoming a bare
		// prefix.
		if (!string.IsNullOrEmpty(Result))
		{
			View = TView.FindView(TView.am.es, AControl);
			if (View != null)
			{
				Result = View.BaseAddress + "/" + Result;
			}
		}
		return Result;
	}

	/// <summary>
	/// The fields are not reset after Free, so the bitmaps must not be used once this has run.
	/// </summary>
	public static void Finalization()
	{
		Check_CheckBox.Free();
		Uncheck_CheckBox.Free();
		Grayed_CheckBox.Free();
	}


	private static class ModelViewControlsTypeRefs
	{
		internal static IDateFormatHandler IDateFormatHandler;
		internal static TDateFormatHandler TDateFormatHandler;
		internal static TFormatHandler TFormatHandler;
		internal static TBaseMvLabel TBaseMvLabel;
		internal static TMvLinkLabel TMvLinkLabel;
		internal static TMvLabel TMvLabel;
		internal static TNumericMvLabel TNumericMvLabel;
		internal static TBaseMvEdit TBaseMvEdit;
		internal static TConvertMdTextToUiTextEvent TConvertMdTextToUiTextEvent;
		internal static TConvertUiTextToMdTextEvent TConvertUiTextToMdTextEvent;
		internal static TStrMvEdit TStrMvEdit;
		internal static TNumMvEdit TNumMvEdit;
		internal static TIntMvEdit TIntMvEdit;
		internal static TSpinMvEdit TSpinMvEdit;
		internal static TFloatMvEdit TFloatMvEdit;
		internal static TDateMvEditError TDateMvEditError;
		internal static TDateMvEdit TDateMvEdit;
		internal static TBaseMvComboBox TBaseMvComboBox;
		internal static TStrMvComboBox TStrMvComboBox;
		internal static TBooleanMvComboBox TBooleanMvComboBox;
		internal static TMvCheckBox TMvCheckBox;
		internal static TMemoOption TMemoOption;
		internal static TMemoOptions TMemoOptions;
		internal static TMvMemo TMvMemo;
		internal static TMvDateTimePicker TMvDateTimePicker;
		internal static TMvButton TMvButton;
		internal static TMvStrPickerBtnClick TMvStrPickerBtnClick;
		internal static TMvStrPicker TMvStrPicker;
	}

	public static void InitializeResources()
	{
		// The base column handler is registered before any bitmap is created.
		TRegisteredEndlessColumnHandlers.GetInstance(TRegisteredEndlessColumnHandlers.az.fe).RegisterHandler(new TBaseEndlessColumn());
		Check_CheckBox = new TBitmap();
		Uncheck_CheckBox = new TBitmap();
		Grayed_CheckBox = new TBitmap();
		// Each bitmap is looked up by resource name in the assembly returned by
		// GetCallingAssembly, that is, the assembly of whatever called InitializeResources.
		Check_CheckBox.LoadFromResourceName("CHECKED", "MvModelViewControlsUnit", System.Reflection.Assembly.GetCallingAssembly(), null);
		Uncheck_CheckBox.LoadFromResourceName("UNCHECKED", "MvModelViewControlsUnit", System.Reflection.Assembly.GetCallingAssembly(), null);
		Grayed_CheckBox.LoadFromResourceName("GRAYED", "MvModelViewControlsUnit", System.Reflection.Assembly.GetCallingAssembly(), null);
		DateFormatHandler = new TDateFormatHandler();
	}

	#endregion

}

}
