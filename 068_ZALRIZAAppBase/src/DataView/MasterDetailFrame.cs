/*
 * Master/detail pair of grid frames: the master frame owns the master data and a nested
 * DetailFrame shows the detail data. When the master's focused row changes, the detail frame's
 * data source is refreshed unless UseFocusedChangedRefreshDeailSource is turned off.
 */
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Cache;
using System;

namespace ZALRIZA.AppBase.DataView
{
    public class MasterDetailFrame<Master, Detail> : FrameGridViewModel<Master>
    {
        public GridDataCore<Master> MasterData { get; protected set; }
        public GridDataCore<Detail> ChildData { get; protected set; }
        
        public MasterDetailFrame(GridDataCore<Master> mData) : this(mData, null)
        {
        }

        protected bool UseFocusedChangedRefreshDeailSource { get; set; } = true;

        /// <summary>
        /// The base receives mData as given, while MasterData falls back to a new GridDataCore
        /// named after Master's full type name when mData is null; ChildData falls back the same
        /// way.
        /// </summary>
        public MasterDetailFrame(GridDataCore<Master> mData, GridDataCore<Detail> dData) : base(mData)
        {
            this.MasterData = mData ?? new GridDataCore<Master>(typeof(Master).FullName);
            this.ChildData = dData ?? new GridDataCore<Detail>(typeof(Detail).FullName); ;
        }

        public DetailFrame FrameDetail { get; set; }
        public override void ComponentInit(params object[] args)
        {
            base.ComponentInit(args);
            // Created here rather than in the constructor, so each ComponentInit call replaces the
            // detail frame.
            this.FrameDetail = new DetailFrame(this);

            AlriVik.Frame.INotifyPropertyChangedEx.Subscribe<Master>(this, () => FocusedRow, (e) =>
            {
                if (!this.UseFocusedChangedRefreshDeailSource)
                {
                    return;
                }
                FrameDetail.DataSource.Refresh();
            });
        }

        public class DetailFrame : FrameGridViewModel<Detail>
        {
            public MasterDetailFrame<Master, Detail> ParentFrame { get; set; }
            public DetailFrame(MasterDetailFrame<Master, Detail> ParentFrame) : base(ParentFrame.ChildData)
            {
                this.ParentFrame = ParentFrame;
                // The detail view takes the master view's Am value once, at construction.
                DataView.Am = ParentFrame.DataView.Am;
            }
        }
    }
}
