using KeyRatioModelManagerClassUnit;

namespace KeyRatioModelManagerComponentUnit
{
	/// <summary>
	/// The default terms and print handlers the component holds until InitModelManager hands them on.
	/// </summary>
	public partial class TKeyRatioModelManagerComponent
	{
		internal string FDefaultTerms;
		internal TGetKeyRatioPrintTree FOnGetKeyRatioPrintTree;
		internal TGetComparativeValuesPrintTree FOnGetComparativeValuesPrintTree;
		internal TGetComparativeValuesListPrintTree FOnGetComparativeValuesListPrintTree;
		internal TPrintKeyRatioReport FOnPrintKeyRatioReport;
		internal TPrintComparativeReport FOnPrintComparativeReport;
		internal TPrintComparativeListReport FOnPrintComparativeListReport;
	}
}
