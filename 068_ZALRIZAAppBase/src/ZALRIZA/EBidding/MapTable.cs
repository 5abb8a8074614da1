using System.Collections.Generic;

namespace ZALRIZA.EBidding
{
    /// <summary>
    /// The mapping of one tender-file element (a table of the data set read from the file): its
    /// fields by attribute name.
    /// </summary>
    public class MapTable
    {
        public string TableName { get; set; }
        public string DisplayName { get; set; }
        public TableType TabelType { get; set; }
        public Dictionary<string, MapField> MapFields { get; } = new Dictionary<string, MapField>();
    }
}
