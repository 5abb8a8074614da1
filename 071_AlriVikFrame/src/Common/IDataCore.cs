/*
 * Describes a data view: its row type, field attributes keyed by field name, the buffered rows,
 * and a factory that wraps one row in an item view model.
 */
using System;
using System.Collections.Generic;
using AlriVik.Common.Attribute;

namespace AlriVik.Frame.Common
{
    /// <summary>
    /// 数据视图：名称、数据类型、字段信息与行缓冲
    /// </summary>
    public interface IDataCore
    {
        string Name { get; }
        Type DataType { get; }
        Dictionary<string, FieldAttribute> FieldInfo { get; }
        IList<object> DataBuffer { get; }
        IItemViewModel CreateItem(object item);
    }
}
