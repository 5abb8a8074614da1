namespace ZALRIZA.EBidding
{
    /// <summary>
    /// One attribute of a tender-file element: its name in the file, the caption shown, its data
    /// type (text, decimal, integer, date, boolean), the model property it maps to and, for coded
    /// values, the "code=label" choices separated by commas.
    /// </summary>
    public class MapField
    {
        public string FieldName { get; set; }
        public string DisplayName { get; set; }
        public string Type { get; set; } = "text";
        public string MapTo { get; set; }
        public bool HasMapTo => !string.IsNullOrEmpty(MapTo);
        public string Enus { get; set; }
        public bool HasEnus => !string.IsNullOrEmpty(Enus);
        public System.Collections.Generic.IEnumerable<string> EnusItems => HasEnus ? Enus.Split(',') : new string[0];
    }
}
