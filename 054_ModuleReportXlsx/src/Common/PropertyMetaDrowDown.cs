/*
 * Adds drop-down settings to a report property: the serialized names of the source object, item
 * property, display member and value member, plus the runtime-only ItemSource and RefSourceObj.
 * GetValue<T> delegates to the held PropertyValue.
 */
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows;
using DevExpress.Xpf.PropertyGrid;
using AlriVik.Frame.Common;

namespace Module.ReportXlsx.Common
{
	[DataContract]
	[KnownType(typeof(PropertyMetaDrowDown))]
	public class PropertyMetaDrowDown: PropertyMetaBase,System.ComponentModel.INotifyPropertyChanged
	{
		public IEnumerable _ItemSource;

		/// <summary>
		/// Hides the base event with new, so handlers attached through a PropertyMetaBase reference
		/// get only ValueView changes, and handlers attached through this type get only ItemSource
		/// changes.
		/// </summary>
		public new event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "") { if (PropertyChanged != null) PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)); }

		/// <summary>
		/// 从来源获数据的对象
		/// </summary>
		[DataMember]
		public string SourceObjName { get; set; }


		/// <summary>
		/// 真实对象的属性名称
		/// </summary>
		[DataMember]
		public string ItemPropertyName { get; set; }

		/// <summary>
		/// 显示名称
		/// </summary>
		[DataMember]
		public string DisplayMember { get; set; }

		/// <summary>
		/// 值
		/// </summary>
		[DataMember]
		public string ValueMember { get; set; }

		public IEnumerable ItemSource
		{

			get => _ItemSource;
			set
			{
				_ItemSource = value;
				NotifyPropertyChanged();
			}
		}

		public object RefSourceObj { get; set; }

        public override T GetValue<T>()
        {
           return this.Value.GetValue<T>();
        }

    }

}
