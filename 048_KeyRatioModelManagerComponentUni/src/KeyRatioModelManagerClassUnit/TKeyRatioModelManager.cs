/*
 * Holds the key ratio model manager's default terms and its six print handlers, each behind a
 * plain accessor. The fields are internal, so code in the assembly can read or replace them
 * without the accessors. Every field starts out null, and nothing here invokes a handler or checks
 * it.
 */
using Borland.Delphi;
using TorvaVio;

namespace KeyRatioModelManagerClassUnit
{
    /// <summary>
    /// The key ratio model manager. It keeps the default terms and the print handlers the host hands it through
    /// TKeyRatioModelManagerComponent.InitModelManager.
    /// </summary>
    [TUnitName("KeyRatioModelManagerClassUnit")]
    public partial class TKeyRatioModelManager : TMEPModelManager
    {
        /// <summary>
        /// Null until DefaultTerms is set; LoadDefaultKeyRatio treats null as empty terms.
        /// </summary>
        internal string FDefaultTerms;
        /// <summary>
        /// One field per print delegate type, each null until the host sets it.
        /// </summary>
        internal TGetKeyRatioPrintTree FOnGetKeyRatioPrintTree;
        internal TGetComparativeValuesPrintTree FOnGetComparativeValuesPrintTree;
        internal TGetComparativeValuesListPrintTree FOnGetComparativeValuesListPrintTree;
        internal TPrintKeyRatioReport FOnPrintKeyRatioReport;
        internal TPrintComparativeReport FOnPrintComparativeReport;
        internal TPrintComparativeListReport FOnPrintComparativeListReport;

        /// <summary>
        /// The terms a new key ratio model starts with.
        /// </summary>
        public string DefaultTerms
        {
            get { return FDefaultTerms; }
            // No check: null is accepted and makes LoadDefaultKeyRatio start from empty terms.
            set { FDefaultTerms = value; }
        }

        /// <summary>
        /// Get/set method pairs rather than properties. Each setter replaces the handler outright,
        /// so a second assignment drops the first instead of chaining onto it.
        /// </summary>
        public TGetKeyRatioPrintTree get_OnGetKeyRatioPrintTree() { return FOnGetKeyRatioPrintTree; }
        public void set_OnGetKeyRatioPrintTree(TGetKeyRatioPrintTree Value) { FOnGetKeyRatioPrintTree = Value; }

        public TGetComparativeValuesPrintTree get_OnGetComparativeValuesPrintTree() { return FOnGetComparativeValuesPrintTree; }
        public void set_OnGetComparativeValuesPrintTree(TGetComparativeValuesPrintTree Value) { FOnGetComparativeValuesPrintTree = Value; }

        public TGetComparativeValuesListPrintTree get_OnGetComparativeValuesListPrintTree() { return FOnGetComparativeValuesListPrintTree; }
        public void set_OnGetComparativeValuesListPrintTree(TGetComparativeValuesListPrintTree Value) { FOnGetComparativeValuesListPrintTree = Value; }

        public TPrintKeyRatioReport get_OnPrintKeyRatioReport() { return FOnPrintKeyRatioReport; }
        public void set_OnPrintKeyRatioReport(TPrintKeyRatioReport Value) { FOnPrintKeyRatioReport = Value; }

        public TPrintComparativeReport get_OnPrintComparativeReport() { return FOnPrintComparativeReport; }
        public void set_OnPrintComparativeReport(TPrintComparativeReport Value) { FOnPrintComparativeReport = Value; }

        public TPrintComparativeListReport get_OnPrintComparativeListReport() { return FOnPrintComparativeListReport; }
        /// <summary>
        /// Setting null clears the handler again.
        /// </summary>
        public void set_OnPrintComparativeListReport(TPrintComparativeListReport Value) { FOnPrintComparativeListReport = Value; }
    }
}
