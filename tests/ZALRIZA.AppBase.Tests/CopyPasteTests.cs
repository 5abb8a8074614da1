using System.Linq;
using AlriVik.Infrastucture;
using Xunit;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase.Tests
{
    /// <summary>
    /// A bar's 复制 (CRUDBase.Copy) puts the selected rows, with their child rows from the cache, into the copy store, and
    /// a paste (CopyPastData) reads them back from it. The frame and its bar hold WPF types, which Mono does not load, so
    /// the copy's two steps are taken here on the rows.
    /// </summary>
    [Collection("project")]
    public class CopyPasteTests
    {
        [Fact]
        public void ARowCopiedWithItsChildRowsIsReadBackByThePaste()
        {
            var cache = DbCache.Instance;
            cache.ObjCache.Clear();
            try
            {
                // a mix and its detail, linked both ways as a project's read links them
                var mix = new ProjAssort { ID = "A1", Name = "C20混凝土" };
                var detail = new ProjAssortDetail { ID = "D1", ASS_Assort_ID = "A1" };
                cache.Add(mix);
                cache.Add(detail);
                cache.GetChildrenUnionParent(mix, false);
                cache.GetChildrenUnionParent(detail, false);

                MMF.Push(cache.ItemsWidthChildren(new object[] { mix }), false);

                var pasted = MMF.PullEnumerable<ProjAssort>().Single();
                Assert.Equal("C20混凝土", pasted.Name);
                Assert.Equal(new[] { "D1" }, pasted.ProjAssortDetail.Select(m => m.ID));
            }
            finally
            {
                cache.ObjCache.Clear();
            }
        }
    }
}
