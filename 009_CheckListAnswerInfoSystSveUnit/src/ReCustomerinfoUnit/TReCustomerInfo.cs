using Borland.Delphi;

namespace ReCustomerinfoUnit
{
	/// <summary>
	/// The audit program's customer information: besides the common licence options, whether the licence is a print-out
	/// version (documents are read and printed, never saved) and whether files are checked out the simple way.
	/// </summary>
	[TUnitName("ReCustomerinfoUnit")]
	public class TReCustomerInfo : CyveviaSystemTypes.TCustomerInfo
	{
		public bool PrintOutVersion { get; set; }

		public bool SimpleCheckOut { get; set; }

		/// <summary>Whether the licence allows the documentation to be made with Apta (the analysis tool).</summary>
		public bool AptaDocumentation { get; set; }
	}
}
