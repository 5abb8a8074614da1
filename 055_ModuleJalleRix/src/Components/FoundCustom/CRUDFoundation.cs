/*
 * Sets up record creation for the foundation grid, so that a new row with no supplied value starts
 * as a filled-in FCFoundation under the tree node focused in the parent frame.
 */
using ZALRIZA.AppBase.Common.DB;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;

namespace Module.JalleRix.Components.FoundCustom
{
    public class CRUDFoundation : GridCRUD
    {
        private FrameMaster _Frame { get { return base.Frame as FrameMaster; } }
        protected override RollbackItem _Create(object value = null)
        {
            // A supplied value passes through unchanged, and only null gets this default record
            // with fresh ID and Code values.
            value = value ?? new FCFoundation()
            {
                FoundationTreeID=_Frame.ParentFrame.FocusedValue.ID,
                ID = ModelIdFactor.NewID(typeof(FCFoundation)),
                Code = DataView.DbBase.NewID<FCFoundation>(),
                Name="请输入名称",
                Unit="100m³",
            };
            return base._Create(value);
        }
    }
}
