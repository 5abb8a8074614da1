namespace UpdateAuditFormUnit
{
	/// <summary>
	/// What the form's lists are built for (TUpdateAuditForm.UpdateLists): every step of the post (fromFormShow), only the
	/// selection kept in step after a click in the client list (fromClient) or the template list (fromMain), the steps
	/// that differ (fromChanged), the template's steps the file lacks (fromDeleted), the file's steps the template lacks
	/// (fromAdded), or all three differences (fromAllDiffer).
	/// </summary>
	[Borland.Delphi.TUnitName("UpdateAuditFormUnit")]
	public enum TSelection
	{
		fromFormShow,
		fromClient,
		fromMain,
		fromChanged,
		fromDeleted,
		fromAdded,
		fromAllDiffer
	}
}
