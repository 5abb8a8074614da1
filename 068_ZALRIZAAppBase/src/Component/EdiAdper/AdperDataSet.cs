using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZALRIZA.EBidding;

namespace ZALRIZA.AppBase.Component.EdiAdper
{
    /// <summary>
    /// The tables of a tender file (read with ReadXml), whose rows are turned into model objects
    /// through the format's field mappings (field → MapTo property).
    /// </summary>
    public class AdperDataSet : DataSet
    {
        /// <summary>The row as a model; none (null) for a row of a table the format maps nothing of, which the adapters skip.</summary>
        public T MapRow<T>(DataRow row, Dictionary<string, MapTable> config) where T : new()
        {
            return config.ContainsKey(row.Table.TableName) ? MapRow(row, new T(), config) : default(T);
        }

        public IEnumerable<T> MapTable<T>(string table, Dictionary<string, MapTable> config) where T : new()
        {
            return Tables[table].AsEnumerable().Select(row => MapRow<T>(row, config)).ToList();
        }

        /// <summary>Fills the given object from the table's first row.</summary>
        public T MapTable<T>(string table, T value, Dictionary<string, MapTable> config)
        {
            var row = Tables[table]?.AsEnumerable().FirstOrDefault();
            return row == null ? value : MapRow(row, value, config);
        }

        static T MapRow<T>(DataRow row, T value, Dictionary<string, MapTable> config)
        {
            if (!config.TryGetValue(row.Table.TableName, out var mt))
                return value;
            foreach (var field in mt.MapFields.Values.Where(m => m.HasMapTo && row.Table.Columns.Contains(m.FieldName)))
            {
                var prop = typeof(T).GetProperty(field.MapTo);
                var cell = row[field.FieldName];
                if (prop == null || !prop.CanWrite || cell == DBNull.Value)
                    continue;
                var text = field.HasEnus ? cell.ToString().Split('=').First() : cell.ToString();
                var type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                prop.SetValue(value, type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type));
            }
            return value;
        }
    }
}
