/*
 * Base test suite that starts with empty item and result lists and leaves Init as an empty hook
 * for subclasses to fill. Run executes the items in list order.
 */
using System.Collections.Generic;

namespace WeltaTix.AutoTest.Model.Impl
{
    public abstract class TestSuiteBase : ITestSuite
    {
        #region Constructor
        public TestSuiteBase()
        {
            Items = new List<ITestSuiteItem>();
            Results = new List<ITestSuiteResult>();
        }
        #endregion

        #region Public Properties

        public List<ITestSuiteItem> Items { get; set; }
        public List<ITestSuiteResult> Results { get; set; }

        #endregion

        #region Publiv Methods
        public virtual void Init()
        {
        }

        public virtual List<ITestSuiteResult> Run()
        {
            // Clearing first makes each run return only its own results, one per item in Items
            // order. The same list instance is returned every time, so a caller's reference is
            // overwritten by the next Run.
            Results.Clear();
            foreach (ITestSuiteItem item in Items)
            {
                Results.Add(item.Run());
            }
            return Results;
        }
        #endregion
    }
}
