namespace UpdateAuditFormUnit
{
	/// <summary>
	/// Which side's assertions an old post type reference is converted to: the income statement's (foasRR), the balance
	/// sheet's (foasBR), or the side of the post's own account type (foasPost).
	/// </summary>
	[Borland.Delphi.TUnitName("UpdateAuditFormUnit")]
	public enum TForceRRBR
	{
		foasRR,
		foasBR,
		foasPost
	}
}
