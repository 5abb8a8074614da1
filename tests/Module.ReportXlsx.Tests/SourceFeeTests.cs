/*
 * Checks the fee report against a seeded DbCache. Each FeeTemplateMid becomes a rate column named
 * by its Name. Fees are grouped under a heading for each Type, numbered in Chinese. A fee row
 * takes the Ratio of its FeeItem whose FreeBase matches the column's DIC_Code.
 */
using System.Collections.Generic;
using System.Linq;
using Module.ReportXlsx.Common.Data;
using Xunit;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;

namespace Module.ReportXlsx.Tests
{
    [Collection("DbCache")]
    public class SourceFeeTests
    {
        private static void Seed()
        {
            var cache = DbCache.Instance;
            cache.ObjCache.Clear();
            cache.Add(new FeeTemplateMid { ID = "M1", Name = "直接费", DIC_Code = "1", ODR = 1 });
            cache.Add(new FeeTemplateMid { ID = "M2", Name = "间接费", DIC_Code = "2", ODR = 2 });
            cache.Add(new Fee { ID = "F1", Name = "建筑工程", Type = "土建", Print = true });
            cache.Add(new Fee { ID = "F2", Name = "安装工程", Type = "安装" });
            cache.Add(new Fee { ID = "F3", Name = "装饰工程", Type = "土建" });
            cache.Add(new Fee { ID = "F4", Name = "不列出", Type = "-" });
            cache.Add(new FeeItem { ID = "I1", Fee_ID = "F1", FreeBase = 1, Ratio = 5.5m });
            cache.Add(new FeeItem { ID = "I2", Fee_ID = "F1", FreeBase = 2, Ratio = 3m });
            cache.Add(new FeeItem { ID = "I3", Fee_ID = "F3", FreeBase = 2, Ratio = 7m });
        }

        [Fact]
        public void FeeReport_ListsEachFeeTypeUnderANumberedHeading_WithTheRatesOfTheTemplateColumns()
        {
            Seed();
            var rows = new SourceFee(new ReportBody()).GetDataSource().Cast<IDictionary<string, object>>().ToList();

            // Headings are numbered 一 and 二, and the fees under each count from 1. F4, whose Type
            // is "-", is not listed.
            Assert.Equal(new object[] { "一", 1, 2, "二", 1 }, rows.Select(r => r["序号"]));
            Assert.Equal(new object[] { "土建", "建筑工程", "装饰工程", "安装", "安装工程" }, rows.Select(r => r["名称"]));
            var build = rows[1];
            Assert.Equal("F1", build["标识"]);
            Assert.Equal(5.5m, build["直接费"]);
            Assert.Equal(3m, build["间接费"]);
            // F3 has a rate only for FreeBase 2, so its 直接费 is 0m, while a heading row holds null
            // there.
            Assert.Equal(0m, rows[2]["直接费"]);
            Assert.Equal(7m, rows[2]["间接费"]);
            Assert.Null(rows[0]["直接费"]);
        }

        [Fact]
        public void FeeReportFields_WithOnlyUnlistedFees_HoldJustTheRootField()
        {
            var cache = DbCache.Instance;
            cache.ObjCache.Clear();
            cache.Add(new Fee { ID = "F4", Name = "不列出", Type = "-" });

            // With only the "-" fee cached, no fee type adds a field, and the list holds the root
            // field alone.
            var fields = new SourceFee(new ReportBody()).FieldEnitys.ToList();

            Assert.Single(fields);
        }
    }
}
