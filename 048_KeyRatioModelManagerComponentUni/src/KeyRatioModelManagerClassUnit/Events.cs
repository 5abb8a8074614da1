namespace KeyRatioModelManagerClassUnit
{
    // The print handlers TKeyRatioModelManagerComponent hands to TKeyRatioModelManager. Nothing in the tree raises them, so
    // their parameters are read from their names only: the tree handlers give the print tree node of a report, the print
    // handlers print one.

    /// <summary>Gives the print tree node of the key ratio report.</summary>
    public delegate void TGetKeyRatioPrintTree(object Sender, out object PrintTree);

    /// <summary>Gives the print tree node of the comparative values report.</summary>
    public delegate void TGetComparativeValuesPrintTree(object Sender, out object PrintTree);

    /// <summary>Gives the print tree node of the comparative values list report.</summary>
    public delegate void TGetComparativeValuesListPrintTree(object Sender, out object PrintTree);

    /// <summary>Prints the key ratio report.</summary>
    public delegate void TPrintKeyRatioReport(object Sender);

    /// <summary>Prints the comparative values report.</summary>
    public delegate void TPrintComparativeReport(object Sender);

    /// <summary>Prints the comparative values list report.</summary>
    public delegate void TPrintComparativeListReport(object Sender);
}
