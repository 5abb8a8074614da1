namespace CustomDataRows
{
    public partial class TCustomDataRow
    {
        /// <summary>The row's id (a GUID), by which a row manager finds it and a template row is matched to it.</summary>
        public string Id = "";

        public string Caption = "";
    }
}
