namespace AuditPrint
{
    public partial class TAuditPrintout
    {
        /// <summary>Set while a printout prints a table whose column header its Header prints again on each new page.</summary>
        public bool IsPrintingTable;
    }
}
