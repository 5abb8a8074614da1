/*
 * Runs a fixed list of test suites through one lazily created shared instance. Constructing it
 * initialises each suite once; Hook shows a progress dialog, attempts an emulated button click,
 * waits, then calls Run, which executes the suites only if that click succeeded.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using WeltaTix.AutoTest.Model;
using WeltaTix.AutoTest.Model.TestSuites.Impl;

namespace WeltaTix.AutoTest.Services
{
    public class AutoTestService
    {
        #region Private Variables

        private static AutoTestService _instance;
        private List<ITestSuite> TestSuites { set; get; }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gates Run; Hook stores in it whether the emulated click succeeded.
        /// </summary>
        public bool CanContinue { get; set; }
        #endregion


        #region Public Methods 
        public static AutoTestService Instance {
            get
            {
                if (_instance == null)
                    _instance = new AutoTestService();

                return _instance;
            }
        }
        #endregion

        #region Private Methods
        private AutoTestService()
        {
            this.TestSuites = new List<ITestSuite>
            {
                new Reg2011_TestSuite()
            };
            // Runs after the list is filled, since Init walks TestSuites.
            this.Init();
        }

        private void Init()
        {
            foreach (var testSuite in this.TestSuites)
            {
                testSuite.Init();
            }
        }
        #endregion

        #region Public Methods
        public async void Hook()
        {
            View.Dialogs.AutoTestProgressDialog dlg = new View.Dialogs.AutoTestProgressDialog();
            dlg.Show();
            this.CanContinue = await Tools.UIEmulator.Instance.TryClickButtonAsync("TUserNameDlgForm.49972132");
            // Five-second pause between the click attempt and the suite run.
            await Task.Delay(5000);
            this.Run();
        }

        public List<ITestSuiteResult> Run()
        {
            var testResults = new List<ITestSuiteResult>();
            // When false, no suite runs and an empty list is returned.
            if (this.CanContinue)
            {
                foreach (var testSuite in this.TestSuites)
                {
                    // Results are appended in the order the suites appear in the list.
                    testResults.AddRange(testSuite.Run());
                }
            }

            return testResults;
        }
        #endregion
    }
}
