using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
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

        public void RestoreValue(Dictionary<string, object> values)
        {
            foreach (var kv in values.ToList())
                this[kv.Key] = kv.Value;
        }

        private PropertyInfo Property(string propertyName) => Value?.GetType().GetProperty(propertyName);
    }
}
