using AutoMapper;
using Module.JalleRix.Model;
using Unity;
using Xunit;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;

namespace Module.JalleRix.Tests
{
    public class AutoMapperProfileTests
    {
        // The module's profile as the start registers it (one MapperConfiguration of the profiles),
        // taking a foundation-library row into the project's rows as ProjectRowFromDbFoundAdv does.
        [Fact]
        public void FoundationRowsMapIntoProjectRows()
        {
            var mapper = new MapperConfiguration(cfg => cfg.AddProfile(new AutoMapperProfile(new UnityContainer()))).CreateMapper();

            var man = mapper.Map<RcjManual>(new UManual { UCode = "R0001", Name = "普工", Unit = "工日" });
            Assert.Equal("R0001", man.ID);
            Assert.Equal("普工", man.Name);
            Assert.Equal("工日", man.Unit);

            var detail = mapper.Map<ProjAssortDetail>(new UAssortDetail { UDetailCode = "C01", Amount = 2.5m, FAssortUCode = "A01" });
            Assert.Equal("C01", detail.DetailCode);
            Assert.Equal(2.5m, detail.FAmount);
            Assert.Equal("*1", detail.ChangeFormula);
            Assert.Equal("A01", detail.ASS_Assort_ID);
        }
    }
}
