/*
 * Holds a named data set's element type, its field metadata and a buffer of item view models, and
 * wraps objects in RollbackItem instances tied to this core.
 */
using System;
using System.Collections.Generic;
using Prism.Mvvm;
using AlriVik.Common.Attribute;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.DataView
{
    public abstract class DataCore : BindableBase, IDataCore
    {
        /// <summary>
        /// 获取名称
        /// </summary>
        public string Name { get; private set; }
        public Type DataType { get; private set; }

        public Dictionary<string, FieldAttribute> FieldInfo { get; protected set; }
        public IList<object> DataBuffer { get; protected set; }

        public DataCore(string name, Type dateType)
        {
            DataType = dateType;
            Name = name;
            // The buffer starts empty.
            DataBuffer = SourceCollection<object>.Create();
        }


        /// <summary>
        /// Virtual so that subclasses can return other view-model types for the same object.
        /// </summary>
        public virtual IItemViewModel CreateItem(object item)
        {
            return new RollbackItem(this, item);
        }

        public virtual RollbackItem CreateItem()
        {
            // DataType needs a public parameterless constructor, or Activator.CreateInstance
            // throws.
            object obj = Activator.CreateInstance(DataType);
            return new RollbackItem(this, obj);
        }
    }
}
