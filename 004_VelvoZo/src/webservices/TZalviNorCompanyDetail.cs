namespace webservices
{
	/// <summary>
	/// A company detail record of the register service; its members come in with the parts that call them.
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("webservices")]
	public partial class TZalviNorCompanyDetail
	{
	}
}
