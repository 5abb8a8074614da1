/*
 * Maintains the filtered, sorted item list behind the material grid. Refresh runs CreateFilter on
 * each source item using the bar's MaterialFilter and FilterUsed settings, sorts the survivors,
 * writes them into this list and refreshes the grid control. Two code lists are built lazily and
 * shared across one Refresh pass through ref parameters, so each cache query runs at most once per
 * pass. Source collection-change notifications add or remove single items or trigger a full
 * Refresh. All of this is skipped while UseDeferRefresh is set.
 */
namespace Module.JalleRix.Components.Material
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using ZALRIZA.AppBase.DataView;
    using ZALRIZA.AppBase.Model;
    using ZALRIZA.AppBase.Model.WandH;
    using AlriVik.Frame.Common;

    public class SourceGridView : SourceGridView<object>
    {

        private MaterialFrameGrid _Frame => this.frameView as MaterialFrameGrid;

        #region SourceGridView

        public SourceGridView(IEnumerable<object> collection, FrameViewCore frameView) : base(collection, frameView)
        {
        }

        #endregion

        #region  重写

        /// <summary>
        /// Does not copy the collection; it only subscribes when the source raises change
        /// notifications.
        /// </summary>
        protected override void SyncDataBuffer(IEnumerable<object> collection)
        {
            if (collection is INotifyCollectionChanged notifyModels)
                notifyModels.CollectionChanged += NotifyModels_CollectionChanged;
        }

        public override void Refresh()
        {
            // These start null so CreateFilter builds each list on first need and reuses it for
            // the remaining items; the next Refresh rebuilds them and so sees cache changes.
            List<string> usedCodes = null, signalCodes = null;
            if (this.UseDeferRefresh)
                return;
            this.Clear();


            var buf = new List<object>(this.SourceCollection.Where(m => CreateFilter(m, ref usedCodes, ref signalCodes)));

            buf = new List<object>(Sorting(buf));

            // Snapshot of the current contents; items missing from buf are removed, then buf items
            // missing here are appended.
            var view = this.ToList();

            (from s in view where !buf.Contains(s) select s).ToList().ForEach(m => this.Remove(m));
            (from s in buf where !view.Contains(s) select s).ToList().ForEach(this.Add);

            // Taken again after the removals and additions so the indices below match the list's
            // current contents.
            view = this.ToList();
            (from m in buf.GroupJoin(view, s => s, b => b, (s, tem) => new
            {
                node = s,
                old_index = buf.IndexOf(s),
                new_index = view.IndexOf(s)
            }).ToList()
             where m.new_index != m.old_index
             select m).ToList().ForEach(m =>
               {
                   // old_index is the position in sorted buf and new_index the position in the
                   // snapshot; the current index is re-read because earlier moves shift items.
                   var old = this.IndexOf(m.node);
                   if (old != m.new_index)
                   {
                       this.Move(old, m.new_index);
                   }
               });

            // Makes the grid control re-read rows after the list has changed.
            this.frameView.GridControl.RefreshData();

        }

        #endregion


        #region 筛选材料   

        /// <summary>
        /// Returns false for an item whose Value is null; ref lists are filled only when null.
        /// </summary>
        public bool CreateFilter(object value, ref List<string> usedCodes, ref List<string> signalCodes)
        {
            var i = (RcjMaterial)(value as IItemViewModel).Value;
            var filter = this._Frame._Bar.MaterialFilter;
            bool result = false;
            if (i == null)
            {
                return result;
            }
            switch (filter)
            {
                case MaterialFilter.None:
                    result = true;
                    break;
                case MaterialFilter.Inventory:
                    // Built once per pass from "0" plus the distinct InvFoundItem DetailCode
                    // values; a material matches when its ID appears in that list.
                    signalCodes = signalCodes ?? new[] { "0" }.Concat(this.frameView.DataView.dbCache.Items<InvFoundItem>().Select(m => m.DetailCode).Distinct()).ToList();
                    result = signalCodes.Contains(i.ID);
                    break;
                case MaterialFilter.Machine:
                    signalCodes = signalCodes ?? new[] { "0" }.Concat(this.frameView.DataView.dbCache.Items<RcjMachineDetail>().Select(m => m.DetailCode).Distinct()).ToList();
                    result = signalCodes.Contains(i.ID);
                    break;
                case MaterialFilter.Assort:
                    signalCodes = signalCodes ?? new[] { "0" }.Concat(this.frameView.DataView.dbCache.Items<ProjAssortDetail>().Select(m => m.DetailCode).Distinct()).ToList();
                    result = signalCodes.Contains(i.ID);
                    break;
                case MaterialFilter.Semi:
                    signalCodes = signalCodes ?? new[] { "0" }.Concat(this.frameView.DataView.dbCache.Items<SemFoundItem>().Select(m => m.DetailCode).Distinct()).ToList();
                    result = signalCodes.Contains(i.ID);
                    break;
                case MaterialFilter.PiceNotZerro:
                    // Zero and negative prices are excluded.
                    result = i.Price > 0;
                    break;
                case MaterialFilter.IsMainMaterial:
                    result = i.IsMainMaterial;
                    break;
                case MaterialFilter.MasterGive:
                    result = i.MasterGive;
                    break;
                case MaterialFilter.DFS:
                    // The name must equal one of the three single-character names exactly.
                    result = new[] { "电", "风", "水" }.Contains(i.Name);
                    break;
                case MaterialFilter.User:
                    // Case-sensitive match of "UCL" anywhere in the ID.
                    result = i.ID.Contains("UCL");
                    break;
                default:
                    // Unlisted filter values show every material.
                    result = true;
                    break;
            }
            // Narrows any category result to IDs found in any of the four detail lists; for
            // example, IsMainMaterial with FilterUsed hides a main material that no detail
            // references.
            if (this._Frame._Bar.FilterUsed)
            {
                if (usedCodes == null)
                {
                    var a = new[] { "0" }.Concat(this.frameView.DataView.dbCache.Items<InvFoundItem>().Select(m => m.DetailCode).Distinct());
                    var b = new[] { "0" }.Concat(this.frameView.DataView.dbCache.Items<RcjMachineDetail>().Select(m => m.DetailCode).Distinct());
                    var c = new[] { "0" }.Concat(this.frameView.DataView.dbCache.Items<ProjAssortDetail>().Select(m => m.DetailCode).Distinct());
                    var d = new[] { "0" }.Concat(this.frameView.DataView.dbCache.Items<SemFoundItem>().Select(m => m.DetailCode).Distinct());
                    // Duplicates across the four lists are kept, which does not affect Contains.
                    usedCodes = a.Concat(b).Concat(c).Concat(d).ToList();
                }
                result = result && usedCodes.Contains(i.ID);
            }
            return result;
        }

        #endregion

        #region 消息系统

        private void NotifyModels_CollectionChanged(object s, NotifyCollectionChangedEventArgs e)
        {

            if (this.UseDeferRefresh)
                return;
            // Only the first new item is considered; when Contions accepts it, the item is added
            // and a full Refresh re-sorts the list. Remove drops only the first old item, Reset
            // clears, Replace is ignored, and Move re-runs Refresh.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                var source = e.NewItems.Cast<object>().First();
                if (Contions(source))
                {
                    this.Add(source);
                    this.Refresh();
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
                this.Remove(e.OldItems.Cast<object>().First());
            else if (e.Action == NotifyCollectionChangedAction.Reset)
                this.Clear();
            else if (e.Action == NotifyCollectionChangedAction.Replace)
                return;
            else if (e.Action == NotifyCollectionChangedAction.Move)
                this.Refresh();
            else
                throw new Exception("");
        }


        #endregion
    }
}
