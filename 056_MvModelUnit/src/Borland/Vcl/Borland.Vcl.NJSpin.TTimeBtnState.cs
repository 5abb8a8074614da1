/*
 * Declares the timer button options twice, once as plain ordinal values and once as combinable
 * single-bit flags.
 */
using System;
using Borland.Delphi;

namespace Borland.Vcl
{
public
enum TTimeBtn : byte
{
	tbFocusRect,
	tbAllowTimer
}

[System.Flags]
public
enum TTimeBtnState : byte
{
	tbFocusRect = 1,
	tbAllowTimer = 2
}
}
