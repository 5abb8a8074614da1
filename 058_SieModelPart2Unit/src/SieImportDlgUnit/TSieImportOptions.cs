namespace SieImportDlgUnit
{
	/// <summary>The options the SIE import dialog hands back (ISieImportDlgProvider.ExecuteSieImportDlg).</summary>
	[Borland.Delphi.TUnitName("SieImportDlgUnit")]
	public class TSieImportOptions
	{
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}
	}
}

namespace SieImportDlgUnit.Units
{
	[Borland.Delphi.TUnitName("SieImportDlgUnit")]
	public sealed class SieImportDlgUnit
	{
	}
}
