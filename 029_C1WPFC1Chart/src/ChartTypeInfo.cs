using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Markup;

namespace C1.WPF.C1Chart
{
	/// <summary>
	/// グラフの種類を指定する要素。
	/// </summary>
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	[ContentProperty("Subtypes")]
	public class ChartTypeInfo
	{
		public ChartTypeInfo()
		{
		}

		internal ChartTypeInfo(string name)
		{
			_name = name;
		}

		string _name;
		/// <summary>
		/// グラフ種類の名前 ('Bar', 'Scatter' など)。
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// This read-only list is created once, so subtypes given as XAML content are added into
		/// this instance.
		/// </summary>
		List<ChartSubtype> _stypes = new List<ChartSubtype>();
		/// <summary>
		/// グラフのサブタイプを指定する XAML 用の ChartSubtype オブジェクトのリストを取得します。
		/// </summary>
		public List<ChartSubtype> Subtypes
		{
			get { return _stypes; }
		}

		/// <summary>
		/// 指定された名前の ChartSubtype を返します。
		/// </summary>
		public ChartSubtype this[string name]
		{
			get
			{
				// This is a linear search. The first subtype with an exactly equal name wins, and
				// null means none matched.
				foreach (var item in Subtypes)
				{
					if (item.Name == name)
						return item;
				}
				return null;
			}
		}
	}
}
