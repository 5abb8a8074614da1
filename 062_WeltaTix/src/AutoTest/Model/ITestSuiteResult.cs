namespace WeltaTix.AutoTest.Model
{
    /// <summary>
    /// Result of one test step (TestSuiteResult carries no data).
    /// </summary>
    public interface ITestSuiteResult
    {
    }
}
