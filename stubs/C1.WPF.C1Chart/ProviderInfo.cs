// Stand-in for C1.Util.Licensing.ProviderInfo of the C1 WPF chart assembly (vendor library, not served).

namespace C1.Util.Licensing
{
	/// <summary>
	/// The product's about box; the stand-in shows nothing.
	/// </summary>
	internal static class ProviderInfo
	{
		public static void ShowAboutBox(object instance)
		{
		}
	}
}
