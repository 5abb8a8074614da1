using WeltaTix.ViewModel;

namespace WeltaTix.Modules.Imports.Sie
{
    /// <summary>The outcome of one import test: its name and description, whether it passed, and the first error it found.</summary>
    public class ImportTestResultViewModel : ViewModelBase
    {
        public ImportTestResultViewModel(AuditStorageUnit.TAuditStorageUnit auditStorageUnit, ImportTest test, bool passed, object trace)
        {
            AuditStorageUnit = auditStorageUnit;
            Test = test;
            Passed = passed;
            Trace = trace;
        }

        public AuditStorageUnit.TAuditStorageUnit AuditStorageUnit { get; private set; }
        public ImportTest Test { get; private set; }
        public string Name { get { return Test.Name; } }
        public string Info { get { return Test.Info; } }
        public bool Passed { get; private set; }
        /// <summary>The first error of the test's kind (null when the test passed).</summary>
        public object Trace { get; private set; }
    }
}
