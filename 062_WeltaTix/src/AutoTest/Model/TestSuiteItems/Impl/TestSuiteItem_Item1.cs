/*
 * Test step that drives the UI emulator singleton to load a named file, close it and create a new
 * one, then returns an empty result.
 */
using WeltaTix.AutoTest.Model.Impl;
using WeltaTix.AutoTest.Tools;

namespace WeltaTix.AutoTest.Model.TestSuiteItems.Impl
{
    public class TestSuiteItem_Item1 : ITestSuiteItem
    {
        public ITestSuiteResult Run()
        {
            UIEmulator.Instance.LoadFile(@"DK_2018.2_100.wka");
            UIEmulator.Instance.CloseFile();
            UIEmulator.Instance.NewFile();
            return new TestSuiteResult();
        }
    }
}
