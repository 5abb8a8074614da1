/*
 * Declares a subclass that adds no members, so it behaves exactly like its base class.
 */
using Borland.Delphi;
using Borland.Delphi.System;
using Borland.Vcl;

namespace CheckListAnswer_InfoSystSveUnit
{
	/// <summary>
	/// Records the Delphi unit name this class belongs to.
	/// </summary>
	[Borland.Delphi.TUnitName("CheckListAnswer_InfoSystSveUnit")]
	public class TChLiAnswer_InfoSysSve : CheckListAnswer_InfoSystBaseUnit.TChLiAnswer_InfoSysBase
	{
	}
}
