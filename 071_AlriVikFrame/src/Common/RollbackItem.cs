/*
 * Wraps a data row so its public properties can be read and written by name and edits can be
 * undone. BeginEdit snapshots every readable, writable, non-indexed property into Backup. EndEdit
 * drops the entries whose value did not change, leaving the originals of changed properties.
 * CancelEdit writes Backup back. SetValue records an original only on the first change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Prism.Mvvm;

namespace AlriVik.Frame.Common
{
    /// <summary>
    /// 可回滚的行：BeginEdit 记下各属性的值，EndEdit 后 Backup 只留改动过的属性及其原值
    /// </summary>
    public class RollbackItem : BindableBase, IItemViewModel, IEditableObject
    {
        public RollbackItem(IDataCore dataView, object value)
        {
            DataView = dataView;
            Value = value;
        }

        public IDataCore DataView { get; }

        public object Value { get; set; }

        public Type DataType => DataView?.DataType ?? Value?.GetType();

        /// <summary>
        /// 属性名与编辑前的值
        /// </summary>
        public Dictionary<string, object> Backup { get; } = new Dictionary<string, object>();

        /// <summary>
        /// Names the row has no property for, or a null row, read as null, and writes to them are
        /// skipped; PropertyChanged is still raised with the given name.
        /// </summary>
        public object this[string propertyName]
        {
            get => Property(propertyName)?.GetValue(Value);
            set
            {
                Property(propertyName)?.SetValue(Value, value);
                RaisePropertyChanged(propertyName);
            }
        }

        public T ItemValue<T>() => (T)Value;

        public void BeginEdit()
        {
            Backup.Clear();
            if (Value == null) return;
            foreach (var p in Value.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
                Backup[p.Name] = p.GetValue(Value);
        }

        public void EndEdit()
        {
            // Equals compares boxed values by value, so an int property set from 5 to 6 and back
            // to 5 drops out of Backup.
            foreach (var key in Backup.Keys.ToList())
                if (Equals(Backup[key], this[key]))
                    Backup.Remove(key);
        }

        public void CancelEdit()
        {
            RestoreValue();
        }

        /// <summary>
        /// 还原为编辑前的值
        /// </summary>
        public void RestoreValue() => RestoreValue(Backup);

        /// <summary>
        /// Each value is written through the indexer, so every restored property raises
        /// PropertyChanged; Backup itself is left unchanged.
        /// </summary>
        public void RestoreValue(Dictionary<string, object> values)
        {
            foreach (var kv in values.ToList())
                this[kv.Key] = kv.Value;
        }

        /// <summary>
        /// 设属性的值：首次改动时在 Backup 中记下原值（撤销与更新按 Backup 进行），返回自身以便连写
        /// </summary>
        public RollbackItem SetValue(string propertyName, object value)
        {
            // Only the first change stores the original: setting Name from A to B and then to C
            // keeps A, so GetOldValue returns A.
            if (!Backup.ContainsKey(propertyName))
                Backup[propertyName] = this[propertyName];
            this[propertyName] = value;
            return this;
        }

        public RollbackItem SetValue<T>(Expression<Func<T>> property, T value)
        {
            // The lambda's body must be a plain member access such as () => row.Name; any other
            // body throws InvalidCastException.
            return SetValue(((MemberExpression)property.Body).Member.Name, value);
        }

        /// <summary>
        /// 编辑前的值（没有改动时为当前值）
        /// </summary>
        public object GetOldValue(string propertyName)
        {
            return Backup.TryGetValue(propertyName, out var old) ? old : this[propertyName];
        }

        /// <summary>
        /// 数据（或给定类型）的可读写属性，按属性名
        /// </summary>
        public Dictionary<string, PropertyInfo> GetProperties(Type type = null)
        {
            type = type ?? Value?.GetType();
            if (type == null) return new Dictionary<string, PropertyInfo>();
            // GroupBy keeps the first property of each name, so a property redeclared with new in
            // a derived type does not make ToDictionary throw on a duplicate key.
            return type.GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                .GroupBy(p => p.Name).ToDictionary(g => g.Key, g => g.First());
        }

        private PropertyInfo Property(string propertyName) => Value?.GetType().GetProperty(propertyName);
    }
}
