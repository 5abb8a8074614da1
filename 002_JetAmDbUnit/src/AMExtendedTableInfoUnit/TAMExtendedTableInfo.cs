using Borland.Delphi;

namespace AMExtendedTableInfoUnit
{
    /// <summary>The extended columns of one table, each with its value (null: not set, the column gets NULL).</summary>
    [TUnitName("AMExtendedTableInfoUnit")]
    public class TAMExtendedTableInfo : IAMExtendedTableInfo
    {
        readonly string FTableName;
        readonly string[] FColumnNames;
        readonly object[] FValues;

        public TAMExtendedTableInfo(string ATableName, string[] AColumnNames)
        {
            FTableName = ATableName;
            FColumnNames = AColumnNames;
            FValues = new object[AColumnNames.Length];
        }

        public string TableName { get { return FTableName; } }
        public string[] ColumnNames { get { return FColumnNames; } }
        public object[] Values { get { return FValues; } }
    }
}
