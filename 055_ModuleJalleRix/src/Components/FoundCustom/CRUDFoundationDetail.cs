/*
 * Replaces blank-row creation in the detail grid with a picker. The chosen entries are mapped to
 * FCFoundationDetail rows linked to the focused master record, added in one batch, and the last
 * one is focused.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.Common.DB;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.DbCore;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;

namespace Module.JalleRix.Components.FoundCustom
{
    public class CRUDFoundationDetail : GridCRUD
    {
        private new MasterDetailFrame<FCFoundation, FCFoundationDetail>.DetailFrame _Frame { get { return base.Frame as MasterDetailFrame<FCFoundation, FCFoundationDetail>.DetailFrame; } }
        public override void Create(object value = null)
        {
            // Null means a plain new-row request, so the picker opens instead. A given value is
            // created directly.
            if (value == null)
            {
                OpenChroseRcj();
                return;
            }
            base.Create(value);
        }
        private void OpenChroseRcj()
        {
            using (var ChroseRcj = Common.VmUnityFactor.NewChroseRcj)
            {
                ChroseRcj.OpenChroseRcj(ZALRIZA.AppBase.Common.MMMSA.All, (dia) =>
                {
                    var value = _Frame.DataView.DbBase.Map<List<FCFoundationDetail>>(ChroseRcj.ChroseData);
                    value.ForEach(m => {
                        // Setting the master ID keeps the new rows inside the detail filter, which
                        // shows only rows of the focused master.
                        m.FCFoundationID = _Frame.ParentFrame.FocusedValue.ID;
                    });
                    var list = value.Select(m => _Frame.DataView.CreateItem(m) as RollbackItem).ToList();

                    this.Creates(list);
                    _Frame.SetFocused(list.LastOrDefault());
                });
            }
        }

    }
}
