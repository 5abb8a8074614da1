/*
 * Pairs a DataRow with the InvDetail mapped from it, so tree builders keep the source row and the
 * typed item together. TableName reads through Row, so Row must be set before it is used.
 */
using ZALRIZA.AppBase.Model.WandH;
using System.Data;

namespace ZALRIZA.AppBase.Component.EdiAdper
{
    [System.Diagnostics.DebuggerDisplay("{TableName} {InvItem}")]
    public class DataRowNode
    {
        public DataRowNode(InvDetail t, DataRow row)
        {
            this.InvItem = t;
            this.Row = row;
        }

        public DataRow Row { get; set; }
        public InvDetail InvItem { get; set; }
        public string TableName { get { return Row.Table.TableName; } }
    }
}
