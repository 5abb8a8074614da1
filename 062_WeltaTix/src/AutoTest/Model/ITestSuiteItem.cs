/*
 * Contract for one runnable test step that returns its own result.
 */
namespace WeltaTix.AutoTest.Model
{
    public interface ITestSuiteItem
    {
        ITestSuiteResult Run();
    }
}
