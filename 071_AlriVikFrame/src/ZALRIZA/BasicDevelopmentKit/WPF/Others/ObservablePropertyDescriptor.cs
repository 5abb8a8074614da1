/*
 * Describes a named property whose value lives behind the component's string indexer, so code that
 * works through property descriptors can read and write keys as if they were properties.
 */
using System;
using System.ComponentModel;

namespace ZALRIZA.BasicDevelopmentKit.WPF.Others
{
    /// <summary>
    /// 经由组件的字符串索引器this[name]读写的属性描述
    /// </summary>
    public class ObservablePropertyDescriptor : PropertyDescriptor
    {
        private readonly Type propertyType;

        public ObservablePropertyDescriptor(string name, Attribute[] attrs, Type propertyType) : base(name, attrs)
        {
            this.propertyType = propertyType;
        }

        public override Type ComponentType => typeof(object);

        public override bool IsReadOnly => false;

        public override Type PropertyType => propertyType;

        public override bool CanResetValue(object component) => false;

        /// <summary>
        /// The indexer is found by reflection on each call; for a component with no public
        /// this[string], Indexer returns null and the call throws.
        /// </summary>
        public override object GetValue(object component) => Indexer(component).GetValue(component, new object[] { Name });

        public override void SetValue(object component, object value)
        {
            Indexer(component).SetValue(component, value, new object[] { Name });
            // Handlers added through AddValueChanged are notified after the write.
            OnValueChanged(component, EventArgs.Empty);
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component) => false;

        private static System.Reflection.PropertyInfo Indexer(object component) => component.GetType().GetProperty("Item", new[] { typeof(string) });
    }
}
