/*
 * Reads a small tender XML into an AdperDataSet and turns it into a bill tree through
 * ThirdItemBase. The YSSZ adapter's mapping is replaced with two hand-built MapTables. Reader
 * exists only to reach CreateTree and the resulting XmlDataTree from outside the base class.
 * ThirdItemBase.Adper is static, so the mapping set here remains for later users of that type in
 * the process. The second test checks the fee columns FeeRateDIc builds from a standalone DbCache.
 */
using System.IO;
using System.Linq;
using Xunit;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Component.EdiAdper;
using ZALRIZA.AppBase.Component.EdiAdper.DataExpand;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.EBidding;

namespace ZALRIZA.AppBase.Tests
{
    public class TenderFileTests
    {
        class Reader : ThirdItemBase
        {
            /// <summary>
            /// CreateTree fills XmlDataTree from the rows of the named table; the returned root's
            /// children are the top-level rows.
            /// </summary>
            public TreeNode<DataRowNode> Read(string table, AdperDataSet ds)
            {
                CreateTree(table, ds);
                return XmlDataTree;
            }
        }

        /// <summary>
        /// Each tuple maps a source attribute to a bill item property; a null target, as for Remark
        /// below, leaves the attribute off the item.
        /// </summary>
        static MapTable Table(string name, params (string field, string mapTo)[] fields)
        {
            var table = new MapTable { TableName = name };
            foreach (var (field, mapTo) in fields)
                table.MapFields[field] = new MapField { FieldName = field, MapTo = mapTo };
            return table;
        }

        // A tender file read into the data set becomes a tree of bill rows (nested elements under
        // their parent), each row's attributes set on the bill item through the format's mapping.
        [Fact]
        public void TenderFileRowsBecomeBillTreeThroughTheMapping()
        {
            ThirdItemBase.Adper = new ThirdDataAdper(ThirdItem.YSSZ);
            ThirdItemBase.Adper.Config["BQTitle"] = Table("BQTitle", ("Name", "Name"));
            ThirdItemBase.Adper.Config["BQItem"] = Table("BQItem", ("Code", "ItemNumber"), ("Name", "Name"), ("Unit", "Unit"), ("Remark", null));
            var ds = new AdperDataSet();
            ds.ReadXml(new StringReader(
                "<Root><BQTitle Name=\"建筑工程\"><BQItem Code=\"010101001\" Name=\"挖土方\" Unit=\"m3\" Remark=\"x\" /></BQTitle>" +
                "<BQTitle Name=\"安装工程\" /></Root>"));

            var tree = new Reader().Read("BQTitle", ds);

            Assert.Equal(new[] { "建筑工程", "安装工程" }, tree.Children.Select(m => m.Value.InvItem.Name));
            var item = tree.Children[0].Children.Single().Value;
            Assert.Equal("BQItem", item.TableName);
            Assert.Equal("010101001", item.InvItem.ItemNumber);
            Assert.Equal("挖土方", item.InvItem.Name);
            // The attribute was "m3" but the item holds "m³", so units are converted on import,
            // not copied as written.
            Assert.Equal("m³", item.InvItem.Unit);
            Assert.Null(item.InvItem.Memo);
        }

        // Two fee items of one base share the bill's fee column of that base.
        [Fact]
        public void FeeItemsOfOneBaseShareOneFeeColumn()
        {
            var cache = new DbCache();
            cache.Add(new FeeItem { ID = "1", Name = "其他直接费", FreeBase = (long)GljType.其它费用 });
            cache.Add(new FeeItem { ID = "2", Name = "现场经费", FreeBase = (long)GljType.其它费用 });

            // Both items share a base; that base's column, keyed "32", names the first item, not
            // the second.
            Assert.Equal("其他直接费", new FeeRateDIc(cache).FeeItemCols["32"]);
        }
    }
}
