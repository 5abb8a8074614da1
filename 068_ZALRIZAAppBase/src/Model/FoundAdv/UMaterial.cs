/*
 * A flat material record with no navigation properties; its price property is lowercase, so
 * anything that matches by property name must use that spelling.
 */
namespace ZALRIZA.AppBase.Model.FoundAdv
{
    public partial class UMaterial
    {
        public long FMaterialTreeID { get; set; }
        public string GljCode { get; set; }
        public string UCode { get; set; }
        public string Name { get; set; }
        public string Spell { get; set; }
        public string Unit { get; set; }
        public string NameNew { get; set; }
        public string NameSort { get; set; }
        public decimal price { get; set; }
    }
}
