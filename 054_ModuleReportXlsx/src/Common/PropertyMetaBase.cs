/*
 * Describes one report setting as a serializable data contract: its name, labels, category,
 * visibility and edit flags, plus a PropertyValue that holds the actual value and its type name.
 * Type resolves that type name, and Attrs turns the stored converter type names into attributes.
 * ValueView carries a UI element that is not serialized and raises change notification. Subclasses
 * supply GetValue<T>, and KnownType lists the derived types the serializer may meet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Windows;
using ZALRIZA.AppBase.Component.Excel;
using AlriVik.Frame.Common;

namespace Module.ReportXlsx.Common
{
	/// <summary>
	/// 属性信息
	/// </summary>
	[DataContract(Namespace = "http://www.reportdata.example")]
	[KnownType(typeof(PropertyMeta))]
	[KnownType(typeof(PropertyMetaDrowDown))]
	[KnownType(typeof(List<string>))]
	[DebuggerDisplay("{Name}-{DisplayName}-{Category}-{IsBrowsable}")]
	public abstract class PropertyMetaBase: IExtensibleDataObject, INotifyPropertyChanged
    {
	    private FrameworkElement _ValueView;
	    ExtensionDataObject theData;

		/// <summary>
		/// 属性的字段
		/// </summary>
		[DataMember]
		public string Name { get; set; }
		/// <summary>
		/// 属性显示的名称
		/// </summary>
		[DataMember]
		public string DisplayName { get; set; }

		/// <summary>
		/// 属性描述
		/// </summary>
		[DataMember]
		public string Description { get; set; }
		/// <summary>
		/// 属性分类的名称
		/// </summary>
		[DataMember]
		public string Category { get; set; }

		/// <summary>
		/// 是否是可显示的
		/// </summary>
		[DataMember]
		public bool IsBrowsable { get; set; }
        /// <summary>
        /// Resolves Value.TypeMeta first with Type.GetType, then inside the assembly that declares
        /// ReportTypeEnum, so names of that assembly's types resolve without an assembly part;
        /// Value must be set before this is read.
        /// </summary>
        public virtual Type Type { get { return Type.GetType(this.Value.TypeMeta) ?? Assembly.GetAssembly(typeof(ReportTypeEnum)).GetType(this.Value.TypeMeta); } }
        /// <summary>
        /// 是否只读
        /// </summary>
        [DataMember]
		public bool ReadOnly { get; set; }


		/// <summary>
		/// 是否禁用
		/// </summary>
		[DataMember]
		public bool Disble { get; set; }

        /// <summary>
        /// value值对象
        /// </summary>
        [DataMember]
		public PropertyValue Value { get; set; }

		/// <summary>
		/// 位置
		/// </summary>
		[DataMember]
		public int ODR { get; set; }

		/// <summary>
		/// Not a DataMember, so the view is dropped on serialization; setting it raises
		/// PropertyChanged for ValueView.
		/// </summary>
		public FrameworkElement ValueView
        {
            get { return _ValueView; }
            set
            {
                _ValueView = value;
                NotifyPropertyChanged();
            }
        }

		/// <summary>
		/// 特性信息
		/// </summary>
		[DataMember]
		public List<string> AttributeMeta { get; set; }
        public virtual Attribute[] Attrs
        {
            get {
                if (this.AttributeMeta == null || this.AttributeMeta.Count == 0)
                    return new Attribute[0];

                // Each AttributeMeta entry is read as a type name and wrapped in a
                // TypeConverterAttribute, giving one attribute per entry; a null or empty list
                // gives an empty array.
                return this.AttributeMeta.Select(m => new TypeConverterAttribute(Type.GetType(m))).ToArray();
            }
        }

		/// <summary>
		/// 左右标识
		/// </summary>
		[DataMember]
		public PropertFlag Flag { get; set; }
        

		/// <summary>
		/// Keeps data members the contract does not declare, so they survive a deserialize and
		/// serialize round trip.
		/// </summary>
		public virtual ExtensionDataObject ExtensionData {
			get { return theData; }
			set { theData = value; }
		}

        /// <summary>
        /// 泛型获取值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public abstract T GetValue<T>();
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "") { if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName)); }
    }
}
