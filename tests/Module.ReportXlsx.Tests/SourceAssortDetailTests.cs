/*
 * Builds the assortment detail report from the shared DbCache: two found items point by DetailCode
 * at two assortments, ten details hang under the first, and SourceAssortDetail maps them through
 * the mapper set on ProjectBase.Instance into report rows. The expected ODR order checks that the
 * tenth detail is numbered 1.10 and stays under assortment 1, ahead of 2.
 */
using System.Linq;
using AutoMapper;
using Module.ReportXlsx.Common.Data;
using Xunit;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.WandH;

namespace Module.ReportXlsx.Tests
{
    /// <summary>
    /// Tests in the DbCache collection clear and seed the same singleton cache, so xUnit runs them
    /// one after another.
    /// </summary>
    [Collection("DbCache")]
    public class SourceAssortDetailTests
    {
        [Fact]
        public void AssortDetailReport_CategoryWithTenMaterials_NumbersTheTenthBelowTheNextCategory()
        {
            var cache = DbCache.Instance;
            cache.ObjCache.Clear();
            cache.Add(new InvFoundItem { ID = "F1", DetailCode = "A1" });
            cache.Add(new InvFoundItem { ID = "F2", DetailCode = "A2" });
            cache.Add(new ProjAssort { ID = "A1", Name = "C20混凝土", Unit = "m3", ODR = 1 });
            cache.Add(new ProjAssort { ID = "A2", Name = "C30混凝土", Unit = "m3", ODR = 2 });
            for (int i = 1; i <= 10; i++)
                cache.Add(new ProjAssortDetail { ID = "D" + i, ASS_Assort_ID = "A1", DetailCode = "M" + i, Name = "材料" + i, Unit = "kg", ODR = i });

            // The mapper is process-wide, so the old one is kept and put back in finally for the
            // tests that follow.
            var oldMapper = ProjectBase.Instance.Mapper;
            ProjectBase.Instance.Mapper = new MapperConfiguration(c =>
            {
                c.CreateMap<ProjAssort, ZALRIZA.AppBase.Model.Report.ProjAssort>();
                c.CreateMap<ProjAssortDetail, ZALRIZA.AppBase.Model.Report.ProjAssortDetail>();
            }).CreateMapper();
            try
            {
                var rows = new SourceAssortDetail(new ReportBody()).GetDataSource().Cast<ZALRIZA.AppBase.Model.Report.ProjAssortDetail>();

                Assert.Equal(new[] { "1", "1.1", "1.2", "1.3", "1.4", "1.5", "1.6", "1.7", "1.8", "1.9", "1.10", "2" },
                    rows.Select(r => r.ODR.ToString()));
            }
            finally
            {
                ProjectBase.Instance.Mapper = oldMapper;
            }
        }
    }
}
