/*
 * Static shell for the memo edit form unit. Its static constructor calls InitializeUnit, whose
 * body is empty, so loading it has no side effects.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;

namespace MvMemoEditFormUnit.Units
{
public static class MvMemoEditFormUnit
{
	#region unit main

	static MvMemoEditFormUnit()
	{
		InitializeUnit();
	}

	private static class MemoEditFormTypeRefs
	{
		internal static TMvMemoEditForm TMvMemoEditForm;
	}

	public static void InitializeUnit()
	{
	}

	#endregion

}

}
