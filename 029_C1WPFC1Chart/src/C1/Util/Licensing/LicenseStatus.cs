/*
 * Internal enum with three license states: valid, expired and unlicensed.
 */
namespace C1.Util.Licensing
{
	internal enum LicenseStatus
	{
		Valid, Expired, Unlicensed
	}
}
