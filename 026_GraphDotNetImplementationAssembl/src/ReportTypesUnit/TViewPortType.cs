namespace ReportTypesUnit
{
	/// <summary>
	/// What a report page is rendered on; a metafile is always drawn at 300 dpi.
	/// </summary>
	public enum TViewPortType
	{
		ptScreen,
		ptMetaFile
	}
}
