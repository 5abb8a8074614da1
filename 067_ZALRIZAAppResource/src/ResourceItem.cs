/*
 * Holds one resource record as plain mutable properties with no validation or behaviour; ID and
 * DisplayOrder are long, while Price and YingZengModulus are decimal.
 */
namespace ZALRIZA.App.Resource
{
    public class ResourceItem
    {
        public long ID { get; set; }
        public string UCode { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public long GljType { get; set; }
        public string TechnicalSpec { get; set; }
        public decimal Price { get; set; }
        public string Memo { get; set; }
        public long DisplayOrder { get; set; }
        /// <summary>
        /// This is false until it is set, because the property has no initializer.
        /// </summary>
        public bool AllowDelete { get; set; }
        public decimal YingZengModulus { get; set; }
        
    }
}
