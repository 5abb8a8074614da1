/*
 * Static setup for the endless grid unit. The static constructor leaves the column handler
 * registry empty and builds one shared checkerboard pattern brush. Finalization later frees the
 * registry.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using MvViewUnit.Units;
using MvModelUnit.Units;

namespace MvEndlessControlUnit.Units
{
public static class MvEndlessControlUnit
{
	#region unit main


	/// <summary>
	/// Combined value 0x040F: fixed and normal lines in both directions, plus editing.
	/// </summary>
	public const TEndlessGridOptions DefaultEndlessGridOptions = TEndlessGridOptions.goFixedVertLine | TEndlessGridOptions.goFixedHorzLine | TEndlessGridOptions.goVertLine | TEndlessGridOptions.goHorzLine | TEndlessGridOptions.goEditing;

	internal static TRegisteredEndlessColumnHandlers RegisteredEndlessColumnHandlers;

	internal static IntPtr TreeLineBrush;

	static MvEndlessControlUnit()
	{
		RegisteredEndlessColumnHandlers = null;
		CreateTreeLineBrush();
	}

	public static void Finalization()
	{
		// FreeAndNil needs a ref to an object, so the field is copied into a local and written
		// back afterwards, leaving it null once freed.
		object Handlers = RegisteredEndlessColumnHandlers;
		SysUtils.FreeAndNil(ref Handlers);
		RegisteredEndlessColumnHandlers = Handlers as TRegisteredEndlessColumnHandlers;
	}


	private static class EndlessControlTypeRefs
	{
		internal static int[] TLongIntTuple;
		internal static TInitProc TInitProc;
		internal static IEndlessColumnControl IEndlessColumnControl;
		internal static TRegisteredEndlessColumnHandlers TRegisteredEndlessColumnHandlers;
		internal static TEndlessOptions TEndlessOptions;
		internal static TEndlessOptionsSet TEndlessOptionsSet;
		internal static TDeleteEndlessRowEvent TDeleteEndlessRowEvent;
		internal static TSpecialDrawCellEvent TSpecialDrawCellEvent;
		internal static TGetCellFontEvent TGetCellFontEvent;
		internal static TMeasureRowEvent TMeasureRowEvent;
		internal static TImageClickedEvent TImageClickedEvent;
		internal static TMvInplaceEdit TMvInplaceEdit;
		internal static TMvEndless TMvEndless;
	}

	public static void CreateTreeLineBrush()
	{
		IntPtr Brush = IntPtr.Zero;
		IntPtr DC = IntPtr.Zero;
		int AColumn;
		int ARow;
		TRect R;
		// Monochrome 8x8 bitmap: one plane, one bit per pixel.
		Brush = Windows.CreateBitmap(8, 8, 1, 1, IntPtr.Zero);
		DC = Windows.CreateCompatibleDC(IntPtr.Zero);
		// SelectObject returns the bitmap the DC held before, so Brush now holds the DC's original
		// bitmap until the second swap below.
		Brush = Windows.SelectObject(DC, Brush);
		R = Types.Rect(0, 0, 8, 8);
		// Stock object 0 is the white brush, so the whole bitmap starts white.
		Windows.FillRect(DC, ref R, Windows.GetStockObject(0)); // clWhite
		for (ARow = 0; ARow <= 8 - 1; ARow++)
		{
			for (AColumn = 0; AColumn <= 8 - 1; AColumn++)
			{
				// Pixels whose row and column share parity become black, giving a checkerboard:
				// (0,0) and (1,1) are black, (1,0) stays white.
				if (ARow % 2 == AColumn % 2)
				{
					Windows.SetPixel(DC, AColumn, ARow, 0);
				}
			}
		}
		// Swapping back puts the drawn bitmap into Brush and returns the original bitmap to the DC
		// before the DC is deleted.
		Brush = Windows.SelectObject(DC, Brush);
		Windows.DeleteDC(DC);
		TreeLineBrush = Windows.CreatePatternBrush(Brush);
		// The bitmap is released once the pattern brush has been built from it.
		Windows.DeleteObject(Brush);
		TMvEndless.InitProc = null;
	}

	#endregion

}

}
