/*
 * Name-keyed dictionary of property metadata entries that presents itself to property-editing
 * components through ICustomTypeDescriptor. GetProperties builds one descriptor per browsable
 * entry in ascending ODR order. Each descriptor reads and writes its entry's Value.Value, so edits
 * made through it land back in the bag. NoBrowsableKey is a lazily built list of hidden keys, kept
 * in step by UpdateBrowsableProperty.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using ZALRIZA.AppBase.Component;
using ZALRIZA.AppBase.Report;

namespace Module.ReportXlsx.Common
{
    /// <summary>
    /// 属性字典
    /// </summary>
    [CollectionDataContract]
    public class PropertyBag : Dictionary<string, PropertyMetaBase>, ICustomTypeDescriptor
    {
        public List<string> _NoBrowsableKey;
        public PropertyMetaBase Get(string key)
        {
            return Get<PropertyMetaBase>(key);
        }
        /// <summary>
        /// A null or missing key returns default(T). The hard cast throws InvalidCastException when
        /// the entry is not a T.
        /// </summary>
        public T Get<T>(string key)
        {
            PropertyMetaBase r = null;
            if (key != null && TryGetValue(key, out r))
            {
                return (T)(object)r;
            }
            return default(T);
        }

        public List<string> NoBrowsableKey
        {
            set => _NoBrowsableKey = value;
            // Built once on first read from entries whose IsBrowsable is false. After that it
            // changes only through the setter or UpdateBrowsableProperty, so that method has to be
            // called after an entry's flag changes.
            get => _NoBrowsableKey ?? (_NoBrowsableKey = this.Where(m => !m.Value.IsBrowsable).Select(m => m.Key).ToList());
        }
        public void UpdateBrowsableProperty(string key)
        {
            // Unknown keys are ignored. The key is added or removed to match the entry's current
            // flag, without duplicates.
            var prop = this.Get(key);
            if (prop == null) return;
            if (prop.IsBrowsable == false)
            {
                if (!NoBrowsableKey.Contains(key)) NoBrowsableKey.Add(key);
            }
            else
            {
                if (NoBrowsableKey.Contains(key)) NoBrowsableKey.Remove(key);
            }
        }


        #region ICustomTypeDescriptor interface definitions
        /// <summary>
        /// These TypeDescriptor calls pass noCustomTypeDesc true, so they use default reflection on
        /// the bag instead of calling back into this implementation.
        /// </summary>
        public String GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public String GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(new Attribute[0]);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Descriptors are bound to the bag itself; their GetValue and SetValue ignore the
            // component and use their own meta entry.
            return this;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // GetProperties checks IsBrowsable directly rather than NoBrowsableKey.
            List<PropertyMetaBase> myProperties = this.Values.OrderBy(m => m.ODR).ToList();
            var props = new List<PropertyDescriptor>();
            for (int i = 0; i < myProperties.Count; i++)
            {
                var eachProp = myProperties[i];
                if (eachProp.IsBrowsable == false) continue;
                eachProp.Name = myProperties[i].Name;
                // Caller attributes come first, followed by the entry's own Attrs when it has any.
                Attribute[] attrs = attributes.Concat(eachProp.Attrs??new Attribute[0]).ToArray();
                props.Add(new BagMetaPropertyDescriptor(ref eachProp, eachProp.Name, attrs));
            }
            return new PropertyDescriptorCollection(props.ToArray());
        }
        #endregion

        /// <summary>
        /// 动态属性描述
        /// </summary>
        public class BagMetaPropertyDescriptor : PropertyDescriptor
        {
            /// <summary>
            /// Display name, category, description and read-only state are read live from this
            /// meta, so changing the meta changes what the descriptor reports without rebuilding
            /// it.
            /// </summary>
            public PropertyMetaBase PropMeta { get; }
            public BagMetaPropertyDescriptor(ref PropertyMetaBase myProperty, string key, Attribute[] attrs)
                : base(key, attrs)
            {
                PropMeta = myProperty;
            }

            public override Type ComponentType
            {
                get { return null; }
            }

            public override string Description
            {
                get { return PropMeta.Description; }
            }

            public override string Category
            {
                get { return PropMeta.Category; }
            }

            public override string DisplayName
            {
                get { return PropMeta.DisplayName; }
            }

            public override bool IsReadOnly
            {
                get { return PropMeta.ReadOnly; }
            }

            public override Type PropertyType
            {
                // Entries without a Type are presented as object.
                get { return PropMeta.Type ?? typeof(object); }
            }

            public override bool CanResetValue(object component)
            {
                // Reset is never offered for bag properties.
                return false;
            }

            public override void ResetValue(object component)
            {

            }

            public override bool ShouldSerializeValue(object component)
            {
                return false;
            }

            public override void SetValue(object component, object value)
            {
                // Writes straight into the meta's value holder, so the edit is stored in the bag
                // entry.
                PropMeta.Value.Value = value;
            }
            public override object GetValue(object component)
            {
                return PropMeta.Value.Value;
            }
        }
    }
}
