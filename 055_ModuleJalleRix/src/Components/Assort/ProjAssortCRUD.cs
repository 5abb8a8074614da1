/*
 * Fills new assort rows with a fresh project ID, a placeholder name, the unit "m3" and convert
 * items generated for that ID. A value passed in is used unchanged.
 */
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;

namespace Module.JalleRix.Components.Assort
{
    public class ProjAssortCRUD : GridCRUD
    {
        private ProjAssortGridFrame _Frame => Frame as ProjAssortGridFrame;

        protected override RollbackItem _Create(object value = null)
        {
            return base._Create(value ?? NewAssort());
        }

        private ProjAssort NewAssort()
        {
            string id = null;
            // TryNewID fills id by ref, and the same id goes to both ID and GenForAssort so the
            // convert items belong to this row.
            _Frame.dbProject.TryNewID<ProjAssort>(ref id);
            return new ProjAssort() {
                ID = id,
                Name = "请输入名称",
                Unit = "m3",
                AssortConvertItems = _Frame.dbProject.AssortConvertManager.GenForAssort(id),
            };
        }
    }
}
