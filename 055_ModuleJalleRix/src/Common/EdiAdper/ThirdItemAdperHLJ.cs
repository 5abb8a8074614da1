/*
 * Exposes named configuration tables and converts group codes to group names and back, and
 * delegates import and export to separate subclass instances. Each cfg_ getter reads
 * ThirdItemBase.Adper.Config again on every access, so it always follows whichever adapter is
 * currently assigned. GroupTypeConvert backs the _GroupTypeConvert override, which reads a row
 * field and converts it in the In direction.
 */
using AlriVik.Frame.Controls;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.Component;
using ZALRIZA.AppBase.Component.EdiAdper;
using ZALRIZA.EBidding;
using ZALRIZA.AppBase.DataView;
using Microsoft.Win32;
using System.Data;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using System.Data.SqlClient;
using System.Linq;


namespace Module.JalleRix.Common.EdiAdper
{
	public class ThirdItemAdperHLJ : ThirdItemAdper
	{
		/// <summary>
		/// This is re-evaluated on every read: it is true when any node of the flattened
		/// XmlDataTree has table name "QtxmMx".
		/// </summary>
		protected bool NeedQtxmMx => XmlDataTree.FlattenNode().Any(m => m.Value.TableName == "QtxmMx");

		public MapTable cfg_ZhaoBiaoXx { get { return ThirdItemBase.Adper.Config["ZhaoBiaoXx"]; } }

		public MapTable cfg_JingJiBiao { get { return ThirdItemBase.Adper.Config["JingJiBiao"]; } }

		public MapTable cfg_BiaoDiXx { get { return ThirdItemBase.Adper.Config["BiaoDiXx"]; } }

		public MapTable cfg_TouBiaoXx { get { return ThirdItemBase.Adper.Config["TouBiaoXx"]; } }

		public MapTable cfg_Dxgcxx { get { return ThirdItemBase.Adper.Config["Dxgcxx"]; } }

		public MapTable cfg_Dwgcxx { get { return ThirdItemBase.Adper.Config["Dwgcxx"]; } }

		public MapTable cfg_Jyxx { get { return ThirdItemBase.Adper.Config["Jyxx"]; } }
		public enum OpreateType
		{
			In = 0,
			Out = 1
		}

		protected override string _GroupTypeConvert(DataRow row, string field)
		{
			var groupType = row.Field<object>(field).ToString();
			return GroupTypeConvert(groupType, OpreateType.In);
		}

		/// <summary>
		/// In maps "1" to "5" to names and anything else to "其它工程". Out reverses this, but unknown
		/// names fall back to "1", so "其它工程" goes out as "1" and comes back as "建筑工程".
		/// </summary>
		protected string GroupTypeConvert(string lb, OpreateType opreateType)
		{

			if (opreateType == OpreateType.In)
			{
				switch (lb)
				{
					case "1":
						return "建筑工程";

					case "2":
						return "安装工程_金属结构";


					case "3":
						return "安装工程_机电设备";


					case "4":
						return "临时工程";


					case "5":
						return "独立费用";


					default:
						return "其它工程";

				}
			}
			else
			{
				switch (lb)
				{
					case "建筑工程":
						return "1";

					case "安装工程_金属结构":
						return "2";


					case "安装工程_机电设备":
						return "3";


					case "临时工程":
						return "4";


					case "独立费用":
						return "5";


					default:
						return "1";
				}
			}
		}


		/// <summary>
		/// Output and Import each build a new instance, so they share no instance fields with this
		/// object.
		/// </summary>
		public override void Output()
		{
			new ThirdItemAdperHLJ_Out().Output();
		}

		public override void Import()
		{
			new ThirdItemAdperHLJ_IN().DoImport();
		}
	}
}
