/*
 * Single-bit flags that allow deleting, inserting and adding rows.
 */
using System;
using Borland.Delphi;

namespace MvEndlessControlUnit
{
[System.Flags]
public
enum TEndlessOptionsSet : byte
{
	eoAllowDeleteRow = 1,
	eoAllowInsertRow = 2,
	eoAllowAddRow = 4
}
}
