/*
 * A fee tree node (UFetchFeeTree) owns a set of UFetchFee rows, and each row points back to its
 * node. Each node also refers to a UFoundationGroupDirectory, and its constructor starts it with
 * an empty row set.
 */
using System;
using System.Collections.Generic;
namespace ZALRIZA.AppBase.Model.FoundAdv
{
    public partial class UFetchFee
    {
        public long ID { get; set; }
        public Nullable<long> PID { get; set; }
        public long FetchFeeTreeID { get; set; }
        public Nullable<long> TreeID { get; set; }
        public string TreeCode { get; set; }
        public string UserCode { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string CalBase { get; set; }
        /// <summary>
        /// Fee, IsShow and ODR are nullable, so null means no value was given and is distinct from
        /// zero or false; readers must check HasValue before using them.
        /// </summary>
        public Nullable<decimal> Fee { get; set; }
        public Nullable<bool> IsShow { get; set; }
        public Nullable<long> ODR { get; set; }
    
        public virtual UFetchFeeTree UFetchFeeTree { get; set; }
    }
    public partial class UFetchFeeTree
    {
        public UFetchFeeTree()
        {
            this.UFetchFee = new HashSet<UFetchFee>();
        }
    
        public long ID { get; set; }
        public Nullable<long> PID { get; set; }
        public long FoundationID { get; set; }
        public string FeeSort { get; set; }
        public string CalFormula { get; set; }
        public long FetchFeeSortType { get; set; }
    
        public virtual ICollection<UFetchFee> UFetchFee { get; set; }
        public virtual UFoundationGroupDirectory UFoundationGroupDirectory { get; set; }
    }
}
