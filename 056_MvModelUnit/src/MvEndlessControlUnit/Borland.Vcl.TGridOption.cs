/*
 * Option flags for an endless grid. Each member takes its own bit of a 16-bit value, so any mix of
 * options fits in one field and is tested with bitwise AND.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace MvEndlessControlUnit
{
[System.Flags]
public enum TEndlessGridOptions : ushort
{
	goFixedVertLine = 0x0001,
	goFixedHorzLine = 0x0002,
	goVertLine = 0x0004,
	goHorzLine = 0x0008,
	goRangeSelect = 0x0010,
	goDrawFocusSelected = 0x0020,
	goRowSizing = 0x0040,
	goColSizing = 0x0080,
	goRowMoving = 0x0100,
	goColMoving = 0x0200,
	goEditing = 0x0400,
	goTabs = 0x0800,
	goRowSelect = 0x1000,
	goAlwaysShowEditor = 0x2000,
	/// <summary>
	/// 0x4000 is the highest bit in use, which leaves the top bit of the ushort free.
	/// </summary>
	goThumbTracking = 0x4000
}
}
