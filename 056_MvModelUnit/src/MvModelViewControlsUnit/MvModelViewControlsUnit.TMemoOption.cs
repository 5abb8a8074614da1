/*
 * Memo option flags, with one bit enabling an edit form on double-click.
 */
using System;
using Borland.Delphi;

namespace MvModelViewControlsUnit
{
[System.Flags]
public
enum TMemoOptions : byte
{
	moDblClickShowEditForm = 1
}
}
