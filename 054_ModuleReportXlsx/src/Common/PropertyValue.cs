/*
 * Holds one report setting's raw value together with a type name, and returns the value converted
 * to that type. TypeMeta falls back to the stored value's runtime type, TypeMetaType resolves the
 * name to a Type, and both Value and GetValue<T> pass through UniversalValueConverter with that
 * Type.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text;

using ZALRIZA.AppBase.Component.Excel;
using AlriVik.Frame.Common;

namespace Module.ReportXlsx.Common
{
	/// <summary>
	/// 单个报表配置项的值存储类型
	/// </summary>
	[DataContract]
	[KnownType(typeof(PropertyValueFormat))]
	public  class PropertyValue: INotifyPropertyChanged
	{
		private string _TypeMeta;
		private object _Value;

		private PropertyValue() { }

		public PropertyValue(object value)
		{
			Value = value;
		}

		/// <summary>
		/// DataGrid的控件类别,如果TypeMeta和Value同时存在,应为匹配
		/// </summary>
		[DataMember]
		public string TypeMeta
		{
			get
			{
				// Falls back in order: explicit name, then the runtime type of the stored value,
				// then System.Object; for example, a stored 5 with no name gives System.Int32.
				if (!string.IsNullOrEmpty(this._TypeMeta))
				{
					return _TypeMeta;
				}
				else if (this._Value != null)
				{
					return this._Value.GetType().FullName;
				}
				else
				{
					return typeof(object).FullName;
				}
			}
			set
			{
				if (value != _TypeMeta)
				{
					_TypeMeta = value;
					NotifyPropertyChanged();
				}
			}
		}

		public Type TypeMetaType
		{
			get
			{
				return string.IsNullOrEmpty(this.TypeMeta) ? null : (Type.GetType(TypeMeta) ?? Assembly.GetAssembly(typeof(ReportTypeEnum)).GetType(this.TypeMeta));
			}
		}

		/// <summary>
		/// 值的字段,int/string/方法值，TypeMata写全路径[程序集].名称空间.类名，写了程序集的，取程序集类型，没有则取ZY.AppBase.Component.Excel.ReportTypeEnum 程序集
		/// </summary>
		[DataMember]
		public object Value
		{
			get { return AlriVik.Frame.Common.UniversalValueConverter.Convert(this._Value, this.TypeMetaType); }
			set
			{
				// != on object compares references, so assigning an equal boxed value type again
				// still stores it and notifies.
				if (value!=this._Value)
				{
					this._Value = value;
					NotifyPropertyChanged();
				}
				 
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;
		private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// 泛型获取值
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <returns></returns>
		public virtual T GetValue<T>()
		{
			// Value is already converted, so the result goes through the converter a second time;
			// the cast throws if that result is not a T.
			return (T)AlriVik.Frame.Common.UniversalValueConverter.Convert(this.Value, this.TypeMetaType);
		}
	}
}
