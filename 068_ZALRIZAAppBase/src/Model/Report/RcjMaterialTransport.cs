/*
 * Transport leg of one material's cost: start point, distance, freight per kilometre, loading
 * rate, formula text and subtotal.
 */
using SQLiteNetExtensions.Attributes;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Model.Report
{
    public class RcjMaterialTransport : AModel
    {
        /// <summary>
        /// ForeignKey to RcjMaterial; SQLiteNetExtensions uses it to fill the RcjMaterial
        /// navigation below.
        /// </summary>
        [ForeignKey(typeof(RcjMaterial))]
        public string RCJ_Material_ID { get; set; }

        public string Name { get; set; }
        public string TransportationStart { get; set; }
        public decimal TransportationDistance { get; set; }
        public decimal FreightPerKilometer { get; set; }
        public decimal LoadingRate { get; set; }
        public string FormulaDescription { get; set; }
        public decimal SubPrice { get; set; }
        public string Memo { get; set; }
        [ManyToOne]
        public virtual RcjMaterial RcjMaterial { get; set; }
    }
}
