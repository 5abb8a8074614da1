/*
 * Empty result type that items return without carrying any outcome data.
 */
namespace WeltaTix.AutoTest.Model.Impl
{
    public class TestSuiteResult : ITestSuiteResult
    {
    }
}
