using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Module.JalleRix.Common.EdiAdper;
using Xunit;
using ZALRIZA.AppBase.Component.EdiAdper;
using ZALRIZA.AppBase.Component.EdiAdper.DataExpand;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.EBidding;

namespace Module.JalleRix.Tests
{
    /// <summary>
    /// The tender formats' mappings as shipped (EBidding/ beside the program), through the steps the adapters take:
    /// the export's bill rows (EXNodeFactor.MapNode), its check (ThirdDataAdper.Validation), the import's tree (CreateTree).
    /// </summary>
    public class TenderFileTests
    {
        class Reader : ThirdItemBase
        {
            public TreeNode<DataRowNode> Read(string table, AdperDataSet ds)
            {
                CreateTree(table, ds);
                return XmlDataTree;
            }
        }

        // The tables each adapter looks up by name in its format's mapping.
        [Theory]
        [InlineData(ThirdItem.YSSZ, "TenderInfo,SingleProject,UnitProject,FeeFileItem,BQTitle,BQItem,NormItem,NormResUsageItem,BQPriceAnalysisItem,MeasureTitle,MeasureItem,OtherItem_Tenderee,DayWorkItem,TBRSCDFSSItem,TBRSCHNTItem,TBRCGZYCLItem,TBRZBSGJXItem,ProjectRateItem,MainMaterialItem,ResourceItem")]
        [InlineData(ThirdItem.黑龙江水利工程工程量清单招标评标软件, "JingJiBiao,ZhaoBiaoXx,BiaoDiXx,TouBiaoXx,Dxgcxx,Dwgcxx,Jyxx,GcxmzjMx,GcflbMx,QdBt,Qdmx,QdxdercjhlMx,ZhdjZcMx,CsxmBt,CsxmMx,QtxmMx,LxgzBt,LxgzMx,ZTbgyjxMx,ZbgyclMx,TbjcdjMx,TbhntclMx,RcjhzMx")]
        public void EachServedFormatMapsTheTablesItsAdapterLooksUp(ThirdItem format, string tables)
        {
            Assert.Empty(tables.Split(',').Except(new ThirdDataAdper(format).Config.Keys));
        }

        [Fact]
        public void AnExportWritesTheBillRowAndAnImportOfTheFileMakesIt()
        {
            ThirdItemBase.Adper = new ThirdDataAdper(ThirdItem.YSSZ);
            var config = ThirdItemBase.Adper.Config;
            var doc = new XmlDocument();
            var unit = doc.AppendChild(doc.CreateElement("ConstructProject")).Create("SingleProject").AttributeValue("Name", "引水工程").Create("UnitProject");
            // the export writes the bill as YN writes it: a title, and an item under it
            var title = EXNodeFactor.MapNode(unit.Create("BQTable"), "BQTitle", config["BQTitle"], new AdperExpandItemBase<InvDetail>(new InvDetail { EID = "1", Name = "建筑工程" }));
            EXNodeFactor.MapNode(title, "BQItem", config["BQItem"], new AdperExpandItemBase<InvDetail>(
                new InvDetail { EID = "2", ItemNumber = "500101002001", Name = "土方开挖", Unit = "m3", Amount = 120, Price = 12.5m, Total = 1500 }));
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".YSLT");
            try
            {
                doc.Save(file);
                Assert.Null(ThirdItemBase.Adper.Validation(file));
                var row = (XmlElement)doc.SelectSingleNode("//BQItem");
                Assert.Equal(new[] { "2", "500101002001", "土方开挖", "m³", "120", "12.5", "1500" },
                    new[] { "BQItemID", "Code", "Name", "Unit", "Quantity", "Price", "Total" }.Select(a => decimal.TryParse(row.GetAttribute(a), out var d) ? d.ToString("0.##") : row.GetAttribute(a)));

                // the import reads it as YN.Import does: the bill rows below BQTable, whose container is no row
                var ds = new AdperDataSet();
                ds.ReadXml(file);
                var bill = new Reader().Read("SingleProject", ds).FlattenNode().Single(n => n.Value.TableName == "BQTable");
                Assert.Null(bill.Value.InvItem);
                var item = bill.Children.Single().Children.Single().Value.InvItem;
                Assert.Equal(("2", "500101002001", "土方开挖", "m³", 120m), (item.EID, item.ItemNumber, item.Name, item.Unit, item.Amount));

                // a row the format's schema refuses is reported
                row.SetAttribute("Quantity", "一百二十");
                doc.Save(file);
                Assert.Contains("Quantity", ThirdItemBase.Adper.Validation(file));
            }
            finally
            {
                File.Delete(file);
            }
        }

        class YNGroups : YN
        {
            public string Group(string name) => _GroupTypeConvert(new DataTable { Columns = { "Name" } }.Rows.Add(name), "Name");
        }

        // the Yunnan import (YN) groups the bill by each section's name: metal structures and electromechanical equipment are two groups
        [Fact]
        public void TheYunnanImportKeepsMetalStructuresAndElectromechanicalEquipmentApart()
        {
            Assert.Equal(new[] { "安装工程_金属结构", "安装工程_机电设备" }, new[] { "金属结构及安装工程", "机电设备及安装工程" }.Select(new YNGroups().Group));
        }

        // the review grid writes a node back (UseProperySource): a choice the node lacks is written empty, as a number is written 0
        [Fact]
        public void TheReviewGridWritesBackANodeThatLacksAChoice()
        {
            ThirdItemBase.Adper = new ThirdDataAdper(ThirdItem.YSSZ);
            var doc = new XmlDocument();
            var info = (XmlElement)doc.AppendChild(doc.CreateElement("TenderInfo")).AttributeValue("Bidder", "水电公司");
            info.ToENode().UseProperySource();
            Assert.Equal(("水电公司", "", "0"), (info.GetAttribute("Bidder"), info.GetAttribute("SuretyKind"), info.GetAttribute("Deposit")));
        }
    }
}
