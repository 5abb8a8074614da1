namespace AlriVik.Frame.Common
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Dynamic;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using ZALRIZA.BasicDevelopmentKit.WPF.Others;

    /// <summary>
    /// Runtime wrapper class to enable anonymous types to have new properties to be used for data binding.
    /// This is also a <see cref="DynamicObject"/> wrapper so is compatible with xaml's style binding pattern eg {Binding [MyProperty]}}
    /// this class also implements ICustomTypeDescriptor to allow for more custom types of solutions for data-binding scenarios.
    /// </summary>
    [DebuggerDisplay("{Value}")]
    public class ObservableWrapper : DynamicObject, ICustomTypeDescriptor, INotifyPropertyChanged
    {
        /// <summary>
        /// Shared by every instance. Each runtime type maps its public instance property names to
        /// their PropertyInfo.
        /// </summary>
        protected static ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>> _instancePropertiesMap = new ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>>();

        protected static ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>> _wrapperPropertiesMap = new ConcurrentDictionary<Type, Dictionary<string, PropertyInfo>>();

        /// <summary>The dictionary to cache properties</summary>
        protected Dictionary<string, PropertyInfo> _instanceProperties;

        protected Dictionary<string, PropertyInfo> _wrapperProperties;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableWrapper"/> class for anonymous object wrapping.
        /// This constructor is useful to create an empty instance which you can add properties to at runtime.
        /// </summary>
        public ObservableWrapper()
        {
            _instanceProperties = new Dictionary<string, PropertyInfo>();
            _wrapperProperties = _wrapperPropertiesMap.GetOrAdd(this.GetType(), GetProperties);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObservableWrapper"/> class for anonymous object wrapping.
        /// </summary>
        /// <param name="value">The anonymous instance to wrap.</param>
        public ObservableWrapper(object value)
        {
            Value = value;
        }

        /// <summary>
        /// The inner object if this object was created with one.
        /// </summary>
        private object _Value;

        public object Value
        {
            get { return _Value; }
            set
            {
                _Value = value;
                // The caches are keyed by type and filled at most once per type. Value must be
                // non-null, since its type is the key. Until Value is assigned, only the wrapper's
                // own properties are cached.
                _instanceProperties = _instancePropertiesMap.GetOrAdd(value.GetType(), GetProperties);
                // Keyed by the runtime wrapper type, so each subclass caches its own public
                // properties, Value among them.
                _wrapperProperties = _wrapperPropertiesMap.GetOrAdd(this.GetType(), GetProperties);
            }
        }

        /// <summary>
        /// Support for this[]
        /// </summary>
        public object this[string index]
        {
            get
            {
                object result;
                if (this.tryGetMember(index, out result))
                {
                    return result;
                }

                // An unknown name throws rather than yielding null.
                throw new InvalidOperationException();
            }

            set
            {
                // This path raises no PropertyChanged. Only the dynamic setter notifies.
                if (!this.trySetMember(index, value))
                {
                    throw new InvalidOperationException();
                }
            }
        }

        /// <summary>Gets the property value with the specified name via an indexer syntax this[name].</summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            return this.TryGetMember(binder.Name, out result);
        }

        /// <summary>Gets the property value with the specified name via an indexer syntax this[name].</summary>
        public bool TryGetMember(string propertyName, out object result)
        {
            return this.tryGetMember(propertyName, out result);
        }

        /// <summary>Gets the property value with the specified name via an indexer syntax this[name].</summary>
        protected virtual bool tryGetMember(string propertyName, out object result)
        {
            object item;
            var property = this.getPropertyInfo(propertyName, out item);
            if (property == null)
            {
                result = null;
                return false;
            }

            result = property.GetValue(item, null);
            return true;
        }

        /// <summary>Sets the property value with the specified name via the indexer syntax of this[name]</summary>
        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            var isSet = this.trySetMember(binder.Name, value);
            if (isSet)
            {
                // Notifies only after a successful set, using the binder's name.
                this.NotifyPropertyChanged(binder.Name);
            }

            return isSet;
        }

        protected virtual bool trySetMember(string propertyName, object value)
        {
            object item;
            var property = this.getPropertyInfo(propertyName, out item);
            if (property == null)
            {
                return false;
            }

            property.SetValue(item, value);
            return true;
        }

        public Dictionary<string, PropertyInfo> GetProperties(Type type = null)
        {
            // Sorting and then keeping the first of each name group gives one entry per name, so
            // ToDictionary never meets a duplicate key when a derived type hides a base property.
            // With no type given, the wrapped value's type is used.
            return (type ?? this._Value.GetType())
                 .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                 .OrderBy(i => i.Name)
                 .Select(i => new { mi = i, i = new { Name = i.Name, Value = i } })
                 .GroupBy(a => a.i.Name, a => a.i).Select(groups => groups.First())
                 .ToDictionary(i => i.Name, i => i.Value);
        }

        /// <summary>
        /// Retrieves the cached property info, looking first at the wrapper's own properties
        /// and then at the wrapped object's properties.
        /// </summary>
        protected PropertyInfo getPropertyInfo(string propertyName, out object item)
        {
            PropertyInfo property = null;
            // Wrapper properties win: a wrapped object property with the same name, such as Value,
            // is never reached. Names match case-sensitively.
            if (this._wrapperProperties.TryGetValue(propertyName, out property))
            {
                item = this;
                return property;
            }

            if (_instanceProperties.TryGetValue(propertyName, out property))
            {
                item = this.Value;
                return property;
            }

            item = null;
            return null;
        }

        /// <summary>
        /// Gets the name of the class.
        /// </summary>
        /// <returns>The name of the class</returns>
        public string GetClassName()
        {
            // Passing true keeps TypeDescriptor from calling back into this ICustomTypeDescriptor,
            // which would otherwise recurse without end.
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // Descriptors are evaluated against the wrapped object, not the wrapper.
            return this.Value;
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            // No property is offered as the default.
            return null;
        }

        /// <summary>
        /// Explicit interface implementation, so that the public GetProperties(Type) overload keeps its name
        /// while the property descriptors of the wrapped object are still available for data-binding.
        /// </summary>
        PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
        {
            // An empty filter array stands for no attribute filter.
            return ((ICustomTypeDescriptor)this).GetProperties(new Attribute[0]);
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Describes only the wrapped object's public properties; the wrapper's own properties
            // and the attributes filter play no part.
            var dinamicProperties = Value.GetType().GetProperties()
                .Select(m => new ObservablePropertyDescriptor(m.Name, null, m.PropertyType)).ToArray();
            return new PropertyDescriptorCollection(dinamicProperties);
        }
        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void NotifyPropertyChanged([CallerMemberName] string name = null)
        {
            // The wrapper is the sender.
            INotifyPropertyChangedExtension.NotifyPropertyChanged(this, this.PropertyChanged, name);
        }

        protected void notifyPropertyChanged(object obj, string name)
        {
            if (this.PropertyChanged != null)
            {
                // The sender is the given object, so the event can be raised on behalf of the
                // wrapped value.
                this.PropertyChanged(obj, new PropertyChangedEventArgs(name));
            }
        }

        protected void updateProper<T>(ref T propertyValue, T newValue, [CallerMemberName] string properName = "")
        {
            this.UpdateProperty<T>(ref propertyValue, newValue, this.PropertyChanged, properName);
        }

        public void NotifyAllPropertiesChanged()
        {
            // Distinct raises one notification for a name found in both maps.
            foreach (var item in this._wrapperProperties.Keys
                .Concat(this._instanceProperties.Keys)
                .Distinct())
            {
                this.NotifyPropertyChanged(item);
            }
        }

        #endregion

        #region Privates.

        private PropertyInfo[] getProperties()
        {
            Type wrapperType = this.GetType(), valueType = this.Value.GetType();

            return this._wrapperProperties.Values.ToArray();
        }
        #endregion
    }
}
