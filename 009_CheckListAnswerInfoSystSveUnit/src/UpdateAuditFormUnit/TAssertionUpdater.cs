namespace UpdateAuditFormUnit
{
	/// <summary>
	/// Converts a comma list of post type (assertion) references of the post Post to the present assertions
	/// (TUpdateAuditForm.PostTypeRefConvertVer100ToVer101 without its class reference).
	/// </summary>
	[Borland.Delphi.TUnitName("UpdateAuditFormUnit")]
	public delegate string TAssertionUpdater(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string PostTypeRefList, string Post, TForceRRBR ForceAsRR);
}
