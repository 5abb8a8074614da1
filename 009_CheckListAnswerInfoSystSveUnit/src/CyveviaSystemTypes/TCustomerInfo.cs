using Borland.Delphi;

namespace CyveviaSystemTypes
{
	/// <summary>
	/// What the customer's licence allows, as the program's units read it; no option is on, and the program is a demo,
	/// until a licence says otherwise.
	/// </summary>
	[TUnitName("CyveviaSystemTypes")]
	public class TCustomerInfo
	{
		/// <summary>Whether the licence is a network licence (documents and templates are shared).</summary>
		public bool NetWorkActive { get; set; }

		/// <summary>Whether the program runs on a demo licence (what is only for customers, the newsletter, is closed).</summary>
		public bool DemoActive { get; set; } = true;
	}
}
