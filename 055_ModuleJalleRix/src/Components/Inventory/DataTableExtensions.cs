/*
 * Reads a DataRow cell as text by column name.
 */
using System;
using System.Data;
using System.Linq;


namespace  Module.JalleRix.Components.Inventory
{
    public static class DataTableExtensions
    {
        public static string RowValue(this DataTable dataTable ,DataRow dataRow,string name)
        {
            // A missing column reads as "0", and a DBNull cell gives an empty string.
            if(!dataTable.Columns.Contains(name)) return "0";
            return dataRow[name]?.ToString();
        }
    }
}
