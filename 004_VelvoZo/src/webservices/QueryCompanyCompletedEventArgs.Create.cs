/*
 * Keeps the raw result array of a finished company query; the error, cancelled flag and user state
 * go to the base.
 */
namespace webservices
{
	public partial class QueryCompanyCompletedEventArgs
	{
		internal object[] results;

		internal QueryCompanyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}
	}
}
