/*
 * Sets the grid's create and delete rules for the station list. Create either passes a
 * RollbackItem straight to the base grid and recalculates its Value, or it builds a station row,
 * copies the frame kind's parameter templates into the cache under the new station ID, adds and
 * recalculates the row, and focuses it. CanDelete keeps the list from going empty.
 */
using System.Linq;
using System.Reactive.Linq;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.Common;

namespace Module.JalleRix.Components.DFS
{

    public class DfsStationCRUD : GridCRUD
    {
        DfsStationFrame _Frame => Frame as DfsStationFrame;

        public override void Create(object value = null)
        {
            if (value is RollbackItem rv)
            {
                base.Create(value);
                DbProjectUpdate.UpdateCalculateItem(_Frame.dbProject, rv.Value);
            }
            else
            {
                var dfsType = _Frame.DSFType;
                // A DfsStation passed in is used as it is; otherwise a default is made, named from
                // the kind's Description, with Ratio 100. The copied parameters below follow the
                // frame's DSFType either way.
                var dsf = value as DfsStation ?? new DfsStation()
                {
                    ID = _Frame.dbProject.NewID<DfsStation>(),
                    Name = "供" + dfsType.DFSName() + "点",
                    Type = dfsType,
                    Ratio =100
                };
                //dfs参数
                var dfsParameter = DbFactorSetting.Instance.DfsParameter.Where(m => m.Type == dfsType).Select(m => new DfsParameter()
                {
                    ID = _Frame.dbProject.NewID<DfsParameter>(),
                    DFS_Station_ID = dsf.ID,
                    Name = m.Name,
                    ODR = m.ODR,
                    Type = m.Type,
                    Value = m.Value,
                    DisplayName = m.DisplayName
                }).ToList();
                _Frame.DataView.dbCache.AddList(dfsParameter);
                var value2 = _Frame.DataView.CreateItem(dsf) as RollbackItem;
                base.Create(value2);
                DbProjectUpdate.UpdateCalculateItem(_Frame.dbProject, dsf);
                _Frame.SetFocused(value2);
            }
        }

        public override bool CanDelete(object item)
        {
            int count = Frame.DataSource.Count;
            // The item to delete is ignored: with one row left, count 1 gives false.
            return count > 1;
        }
    }
}
