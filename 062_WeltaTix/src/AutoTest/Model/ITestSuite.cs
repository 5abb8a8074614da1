/*
 * Contract for a test suite: runnable items, their collected results, setup via Init and execution
 * via Run.
 */
using System.Collections.Generic;

namespace WeltaTix.AutoTest.Model
{
    public interface ITestSuite
    {
        List<ITestSuiteItem> Items { get; set; }
        List<ITestSuiteResult> Results { get; set; }

        void Init();

        List<ITestSuiteResult> Run();
    }
}
