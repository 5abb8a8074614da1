/*
 * Imports a file chosen by the user into the current project. DoImport reads it into ds, clears
 * existing items, maps "JingJiBiao" onto the project info and builds the tree. It then copies the
 * name and number from the first "Dwgcxx" row onto the root, creates the groups, fills items and
 * saves. SyncInvGroup must follow CreateTree, because it reads XmlDataTree. It must also precede
 * SnycInv, which looks groups up in DicGroup.
 */
using AlriVik.Frame.Controls;
using AlriVik.Frame.Common;
using ZALRIZA.AppBase.Component;
using ZALRIZA.AppBase.Component.EdiAdper;
using ZALRIZA.EBidding;
using ZALRIZA.AppBase.DataView;
using Microsoft.Win32;
using FileDialog = AlriVik.Frame.Controls.FileDialog;
using System.Data;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Extensions;


namespace Module.JalleRix.Common.EdiAdper
{
	public class ThirdItemAdperHLJ_IN : ThirdItemAdperHLJ
	{
		AdperDataSet ds = new AdperDataSet();

		bool Need措施工程 => XmlDataTree.FlattenNode().Any(m => m.Value.TableName == "CsxmBt");
		public void DoImport()
		{
			var path = default(string);
			FileDialog.OpenFileDialog("黑龙江招标文件", "hslzb", d => path = d);
			// If the dialog is cancelled, path stays null and nothing is changed.
			if (string.IsNullOrEmpty(path)) return;

			// The adapter is set before mapping because every Config lookup reads it.
			ThirdItemBase.Adper = new ThirdDataAdper(ThirdItem.黑龙江水利工程工程量清单招标评标软件);
			ds.ReadXml(path);

			ClearInvs();
			SyncPinfo();
			CreateTree("JingJiBiao", ds);

			SyncMaster("Dwgcxx");
			SyncInvGroup();
			SnycInv("Qdxm", top => _FindGroupRow(top, "Zylb"));

			// The conditions here match those in SyncInvGroup, so DicGroup holds these keys.
			if(Need措施工程)
			SnycInv("Csxm", DicGroup["措施工程"]);
			if(NeedQtxmMx)
			SnycInv("Qtxm", DicGroup["其它工程"]);

			SaveProjectXml(path, PInfo.Value);
			Messagebox.MessageShow("导入成功");
		}



		void SyncPinfo()
		{
			ds.MapTable<ProjectInfo>("JingJiBiao", PInfo.Value, ThirdItemBase.Adper.Config);			
		}

		void SyncMaster(string key)
		{
			// First throws when the mapped table yields no rows.
			var dw = ds.MapTable<InvDetail>(key, ThirdItemBase.Adper.Config).First();
			var master = _frameDataView.RootProject.ItemValue<InvDetail>();
			master.Name = dw.Name;
			master.ItemNumber = dw.ItemNumber;
		}


		void SyncInvGroup()
		{
			// Qdxm children are grouped by their converted Zylb value, keeping one row per
			// distinct group name. Codes "6" and "9" both become "其它工程".
			var gs = XmlDataTree.FlattenNode().First(m => m.Value.TableName == "Qdxm").Children.GroupBy(m => _GroupTypeConvert(m.Value.Row, "Zylb")).Select(m => new { key = m.Key, row = m.First() }) as IEnumerable<object>;
			foreach (dynamic grow in gs)
			{
				// This throws if a group name is already in DicGroup before the loop adds it.
				if (DicGroup.ContainsKey(grow.key))
				{
					throw new Exception("清单组重复");
				}
				DicGroup[grow.key] = CreateGroup(grow.key, grow.key);
			}
			if (Need措施工程)
			{
				DicGroup["措施工程"] = CreateGroup("措施工程", "措施工程");
			}
			if (NeedQtxmMx)
			{
				DicGroup["其它工程"] = CreateGroup("其它工程", "其它工程");
			}
		}
	}

}
