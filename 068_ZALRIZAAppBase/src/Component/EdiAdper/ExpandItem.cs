/*
 * Wraps any object for dynamic member access. Reads and writes first go to properties found on the
 * wrapped instance and otherwise fall back to a per-item dictionary of extra values, so callers
 * can attach fields the wrapped type lacks. The generic subclass keeps the typed value, and each
 * time it is set it refills the inherited property maps through GetOrAdd, keyed by the value's
 * runtime type and by the wrapper's own type. getPropertyInfo and the member hooks overridden here
 * come from ObservableWrapper.
 */
using System.Collections.Generic;
using AlriVik.Frame.Common;

namespace ZALRIZA.AppBase.Component.EdiAdper
{
    /// <summary>
    /// 强类型 继承了 ObservableWrapper ,并带来了类型转换
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ExpandItem<T> : ExpandItem
    {
        /// <summary>
        /// 附加一个值，将有类型的值展开成动态类型
        /// </summary>
        /// <param name="value">值</param>
        public ExpandItem(T value) : base(value)
        {
            // Going through the setter rather than the field is what fills the property maps. A
            // null value fails here, because the setter calls value.GetType().
            this.Value = value;
        }

        private T _Value;
        /// <summary>
        /// 被包裹的对象
        /// </summary>
        public T Value
        {
            get { return this._Value; }
            set
            {
                this._Value = value;

                // The key is the runtime type, so a value declared as a base type still exposes
                // the properties of its actual subclass.
                this._instanceProperties = _instancePropertiesMap.GetOrAdd(value.GetType(), this.GetProperties);
                this._wrapperProperties = _wrapperPropertiesMap.GetOrAdd(this.GetType(), this.GetProperties);
            }
        }
    }

    /// <summary>
    /// 日常使用的通用基类 1 将任意类型的属性转换为动态类型 2 增加附属属性功能
    /// </summary>
    public class ExpandItem : ObservableWrapper
    {
        /// <summary>
        /// Holds values for names that match no instance property. It uses the default string
        /// comparer, so names are case-sensitive: "Remark" and "remark" are separate entries.
        /// </summary>
        Dictionary<string, object> _ExpandValues = new Dictionary<string, object>();

        /// <summary>
        /// 附加一个值，将有类型的值展开成动态类型
        /// </summary>
        /// <param name="value">值</param>
        public ExpandItem(object value) : base(value)
        {
      
        }

        /// <summary>
        /// 重写动态类型 属性的 getter 函数
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        protected override bool tryGetMember(string propertyName, out object result)
        {
            object _instance;
            // Instance properties win over extra values. If a name exists in both places, the
            // dictionary entry is never read.
            var instanceProperty = this.getPropertyInfo(propertyName, out _instance);
            if (instanceProperty != null)
            {
                result = instanceProperty.GetValue(_instance, null);
                return true;
            }
            // Returns false when the name is found in neither place, so the member access is
            // reported as unknown.
            return _ExpandValues.TryGetValue(propertyName, out result);
        }

        /// <summary>
        /// 重写动态类型 属性的 setter 函数
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        protected override bool trySetMember(string propertyName, object value)
        {
            object _instance;

            var instanceProperty = this.getPropertyInfo(propertyName, out _instance);

            // Writes never fail: an unknown name is stored as an extra value. For example, setting
            // Remark on a wrapped type without Remark stores it in the dictionary, and the next
            // read of Remark returns it.
            if (instanceProperty != null)
                instanceProperty.SetValue(_instance, value);
            else
                _ExpandValues[propertyName] = value;

            return true;
        }


        /// <summary>
        /// 判断当前属性是否存在展开的属性中
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public bool HasProperty(string propertyName)
        {
            // Checks only the extra values and the wrapped instance's property map, not
            // _wrapperProperties.
            return _ExpandValues.ContainsKey(propertyName) || this._instanceProperties.ContainsKey(propertyName);
        }
    }
}
