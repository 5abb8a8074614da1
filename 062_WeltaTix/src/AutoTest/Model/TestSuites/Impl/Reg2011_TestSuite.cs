/*
 * Suite whose Init runs the base setup and then adds one item; each further Init call adds another
 * copy.
 */
using WeltaTix.AutoTest.Model.Impl;
using WeltaTix.AutoTest.Model.TestSuiteItems.Impl;

namespace WeltaTix.AutoTest.Model.TestSuites.Impl
{
    public class Reg2011_TestSuite : TestSuiteBase
    {
        public override void Init()
        {
            base.Init();
            Items.Add(new TestSuiteItem_Item1());
        }
    }
}
