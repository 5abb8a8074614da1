namespace RePrintTreeClassUnit.Units
{
    public static class RePrintTreeClassUnit
    {
        /// <summary>How the tree is being printed now (the print dialog sets it around a print).</summary>
        public static TPrintTreePrintingStatus PrintTreeStatus = TPrintTreePrintingStatus.NormalPrintout;
    }
}
