// Stand-in for C1.Util.Licensing.ProviderInfoWPF of the C1 WPF chart assembly (vendor library, not served).
using System;

namespace C1.Util.Licensing
{
	/// <summary>
	/// Licence check of the chart. No licence can be had here, so every check answers Unlicensed.
	/// </summary>
	internal static class ProviderInfoWPF
	{
		public static LicenseStatus Validate(Type type, object instance, bool showNag)
		{
			return LicenseStatus.Unlicensed;
		}
	}
}
