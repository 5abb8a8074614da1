/*
 * Keeps the raw result array of a finished company-details call; the error, cancelled flag and
 * user state go to the base.
 */
namespace webservices
{
	public partial class GetCompanyDetailsByOrgNoCompletedEventArgs
	{
		internal object[] results;

		internal GetCompanyDetailsByOrgNoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}
	}
}
