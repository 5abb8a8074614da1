/*
 * Three linked record classes form a small object graph. A tree node (UAssortTree) holds a set of
 * UAssort records, and each UAssort holds a set of UAssortDetail lines. Each detail points back to
 * its UAssort, each UAssort points to its tree node, and the tree node also refers to a
 * UFoundationGroupDirectory. The constructors create empty child sets, so a new object can take
 * children at once. The scalar ID and code fields are set separately from the object references,
 * and nothing here keeps the two in step.
 */
using System;
using System.Collections.Generic;
namespace ZALRIZA.AppBase.Model.FoundAdv
{
    public  class UAssort
    {
        public UAssort()
        {
            this.UAssortDetail = new HashSet<UAssortDetail>();
        }

        public long FoundationID { get; set; }
        public string GljCode { get; set; }
        public string UCode { get; set; }
        public long FAssortTreeID { get; set; }
        public string Name { get; set; }
        public string Spell { get; set; }
        public string Unit { get; set; }
        public string ConcreteGrade { get; set; }
        public string CementGrade { get; set; }
        public string WaterCementRatio { get; set; }
        public string MixtureRatio { get; set; }
        public string DiposeRatio { get; set; }
        public string PeiHeBi { get; set; }
        public string ChiQi { get; set; }
        public string ShuiJiaoBi { get; set; }
        public string ShaLv { get; set; }
        public string Capability { get; set; }
    
        public virtual UAssortTree UAssortTree { get; set; }
        public virtual ICollection<UAssortDetail> UAssortDetail { get; set; }
    }

    public partial class UAssortDetail
    {
        public long ID { get; set; }
        public long FoundationID { get; set; }
        public string AssortCode { get; set; }
        public string FAssortUCode { get; set; }
        public string DetailCode { get; set; }
        public string UDetailCode { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public decimal Amount { get; set; }
        public int ODR { get; set; }
    
        public virtual UAssort UAssort { get; set; }
    }
    public partial class UAssortTree
    {
        public UAssortTree()
        {
            this.UAssort = new HashSet<UAssort>();
        }
        public long ID { get; set; }
        /// <summary>
        /// PID is nullable, so a tree node can exist with no parent value; ODR is also nullable
        /// here and needs a null check before it is used for ordering.
        /// </summary>
        public Nullable<long> PID { get; set; }
        public long FoundationID { get; set; }
        public string TreeCode { get; set; }
        public string Name { get; set; }
        public Nullable<long> ODR { get; set; }
    
        public virtual ICollection<UAssort> UAssort { get; set; }
        public virtual UFoundationGroupDirectory UFoundationGroupDirectory { get; set; }
    }
}
