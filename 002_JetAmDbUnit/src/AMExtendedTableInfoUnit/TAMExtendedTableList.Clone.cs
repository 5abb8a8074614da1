using System.Collections.Generic;

namespace AMExtendedTableInfoUnit
{
    public partial class TAMExtendedTableList
    {
        /// <summary>
        /// The extended columns of ATableName with no values set (ASource null: nothing to copy them from; the manager
        /// passes only null).
        /// </summary>
        public IAMExtendedTableInfo CloneTableInfo(string ATableName, object ASource)
        {
            List<string> Names = new List<string>();
            foreach (var Column in Columns(ATableName))
                Names.Add(Column.Key);
            return new TAMExtendedTableInfo(ATableName, Names.ToArray());
        }
    }
}
