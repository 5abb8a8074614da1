/*
 * A flat record with a long ID, codes, a name, a unit and a sort order, and with no links to other
 * objects.
 */
namespace ZALRIZA.AppBase.Model.FoundAdv
{
    public partial class USemi
    {
        public long ID { get; set; }
        public long FoundationID { get; set; }
        public string GljCode { get; set; }
        public string UCode { get; set; }
        public string Name { get; set; }
        public string Spell { get; set; }
        public string Unit { get; set; }
        public int ODR { get; set; }
    }
}
