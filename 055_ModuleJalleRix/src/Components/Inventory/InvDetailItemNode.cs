/*
 * A tree node for inventory items that adds two icon collections. Each collection is created on
 * first access and bound to this node.
 */
using Newtonsoft.Json;
using SQLite;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Model.WandH;

namespace Module.JalleRix.Components.Inventory
{
    /// <summary>
    /// 增加图标支持
    /// </summary>
    public class InvDetailItemNode : ItemNode
    {
        public InvDetailItemNode(DbDataCore dataView, object value) : base(dataView, value)
        {
        }

        InvIconCollection _Icos;
        InvIconCollection _LimitPrice;

        /// <summary>
        /// Ignore and JsonIgnore keep both collections out of the SQLite column mapping and JSON
        /// serialization.
        /// </summary>
        [Ignore, JsonIgnore]
        public InvIconCollection Icos
        {
            get { return _Icos ?? (_Icos = new InvIconCollection(this)); }
        }

        [Ignore, JsonIgnore]
        public InvIconCollection IcosLimitPrice
        {
            get { return _LimitPrice ?? (_LimitPrice = new InvIconCollection(this)); }
        }
    }
}
