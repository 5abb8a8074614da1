/*
 * Model status flags, with one bit marking loading.
 */
using System;
using Borland.Delphi;

namespace MvModelUnit
{
[System.Flags]
public
enum TModelStatusSet : byte
{
	msLoading = 1
}
}
