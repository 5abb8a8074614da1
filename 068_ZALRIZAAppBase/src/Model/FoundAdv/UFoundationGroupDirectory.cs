/*
 * A group (UFoundationGroup) owns a set of directories. Each directory (UFoundationGroupDirectory)
 * owns seven child sets: assort trees, fetch-fee trees, foundation trees, manual calculation rows,
 * machine trees, machines and manual items. A machine also sits under a machine tree and owns its
 * detail lines, and each detail points back to its machine. Every constructor here that has
 * collections fills them with empty sets, so callers can add children without a null check unless
 * a setter later replaces a set. UManual carries only scalar fields and holds no reference back to
 * a directory.
 */
using System;
using System.Collections.Generic;
namespace ZALRIZA.AppBase.Model.FoundAdv
{
    public partial class UFoundationGroup
    {
        public UFoundationGroup()
        {
            this.UFoundationGroupDirectory = new HashSet<UFoundationGroupDirectory>();
        }
        public long ID { get; set; }
        /// <summary>
        /// PID is nullable, so a group record can have no parent value; ODR is a nullable long
        /// here, so sorting code has to decide where null values go.
        /// </summary>
        public Nullable<long> PID { get; set; }
        public string TreeCode { get; set; }
        public string Name { get; set; }
        public Nullable<long> ODR { get; set; }
    
        public virtual ICollection<UFoundationGroupDirectory> UFoundationGroupDirectory { get; set; }
    }
    public partial class UFoundationGroupDirectory
    {
        public UFoundationGroupDirectory()
        {
            // All seven collection properties are set here, one per child set, so a new directory
            // never exposes a null collection.
            this.UAssortTree = new HashSet<UAssortTree>();
            this.UFetchFeeTree = new HashSet<UFetchFeeTree>();
            this.UFoundationTree = new HashSet<UFoundationTree>();
            this.UGljManualCalFoundation = new HashSet<UGljManualCalFoundation>();
            this.UMachineTree = new HashSet<UMachineTree>();
            this.UMachine = new HashSet<UMachine>();
            this.UManual = new HashSet<UManual>();
        }
        public long ID { get; set; }
        public Nullable<long> FoundationGroupID { get; set; }
        public string TreeCode { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// These six nullable long fields hold bare numbers with no object reference attached; null
        /// means the value was not set.
        /// </summary>
        public Nullable<long> FManualPriceBase { get; set; }
        public Nullable<long> FManualPriceAppend { get; set; }
        public Nullable<long> FoundationArea { get; set; }
        public Nullable<long> FoundationAuxiliary { get; set; }
        public Nullable<long> FManualFormula { get; set; }
        public Nullable<long> FManualOther { get; set; }
    
        public virtual ICollection<UAssortTree> UAssortTree { get; set; }
        public virtual ICollection<UFetchFeeTree> UFetchFeeTree { get; set; }
        public virtual UFoundationGroup UFoundationGroup { get; set; }
        public virtual ICollection<UFoundationTree> UFoundationTree { get; set; }
        public virtual ICollection<UGljManualCalFoundation> UGljManualCalFoundation { get; set; }
        public virtual ICollection<UMachineTree> UMachineTree { get; set; }
        public virtual ICollection<UMachine> UMachine { get; set; }
        public virtual ICollection<UManual> UManual { get; set; }
    }

    public partial class UGljManualCalFoundation
    {
        /// <summary>
        /// Unlike the other records, this one uses a Guid ID and a nullable Guid PID, so its parent
        /// links cannot be matched against the long IDs used elsewhere.
        /// </summary>
        public Guid ID { get; set; }
        public Nullable<Guid> PID { get; set; }
        public Nullable<long> FoundationID { get; set; }
        public string GljCode { get; set; }
        public string GljManualUCode { get; set; }
        public string TreeCode { get; set; }
        public string UserCode { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Formula { get; set; }
        public decimal Price { get; set; }
        public bool Isprice { get; set; }
        public string Memo { get; set; }
        public int ODR { get; set; }
    
        public virtual UFoundationGroupDirectory UFoundationGroupDirectory { get; set; }
    }

    public partial class UMachine
    {
        public UMachine()
        {
            this.UMachineDetail = new HashSet<UMachineDetail>();
        }
        public long FoundationID { get; set; }
        public string GljCode { get; set; }
        public string UCode { get; set; }
        public long GljMachineTreeID { get; set; }
        public string Name { get; set; }
        public string Spell { get; set; }
        public string Unit { get; set; }
        public string Memo { get; set; }
        public string NameUNSpecs { get; set; }
        public string Specs { get; set; }
        public decimal SpecsNumber { get; set; }
        public bool IsChange { get; set; }
        public string MachineType { get; set; }
        public string MachineFactory { get; set; }
        public long MachineYear { get; set; }
        public decimal Price { get; set; }
        /// <summary>
        /// LimitPrice is nullable while Price is not, so a machine always has a Price (0 by
        /// default) but may have no limit at all.
        /// </summary>
        public Nullable<decimal> LimitPrice { get; set; }
        public decimal MachineVolum { get; set; }
        public decimal MachineWeight { get; set; }
        public int ODR { get; set; }
    
        public virtual UFoundationGroupDirectory UFoundationGroupDirectory { get; set; }
        /// <summary>
        /// A machine belongs to both a directory and a machine tree through two separate
        /// references; GljMachineTreeID is a plain field and is not tied to UMachineTree by this
        /// code.
        /// </summary>
        public virtual UMachineTree UMachineTree { get; set; }
        public virtual ICollection<UMachineDetail> UMachineDetail { get; set; }
    }

    public partial class UMachineDetail
    {
        public long ID { get; set; }
        public long FoundationID { get; set; }
        public string GljMachineCode { get; set; }
        public string FMachineUCode { get; set; }
        public string DetailCode { get; set; }
        public string UDetailCode { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// PriceType is a plain long with no enum attached, so this class does not define which
        /// values are allowed.
        /// </summary>
        public long PriceType { get; set; }
        public decimal Amount { get; set; }
        public string Memo { get; set; }
        public int ODR { get; set; }
    
        public virtual UMachine UMachine { get; set; }
    }

    public partial class UMachineTree
    {
        public UMachineTree()
        {
            this.UMachine = new HashSet<UMachine>();
        }
        public long ID { get; set; }
        public Nullable<long> PID { get; set; }
        public long FoundationID { get; set; }
        public string TreeCode { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ODR is a non-nullable int here, unlike the nullable long ODR on the other tree nodes, so
        /// a node with no order value reads as 0.
        /// </summary>
        public int ODR { get; set; }
    
        public virtual UFoundationGroupDirectory UFoundationGroupDirectory { get; set; }
        public virtual ICollection<UMachine> UMachine { get; set; }
    }

    public partial class UManual
    {
        /// <summary>
        /// UManual has no constructor, no ID and no navigation properties; the directory's UManual
        /// set refers to it, but it holds no reference back.
        /// </summary>
        public long FoundationID { get; set; }
        public string GljCode { get; set; }
        public string UCode { get; set; }
        public string Name { get; set; }
        public string Unit { get; set; }
        public string Spell { get; set; }
        public string Memo { get; set; }
        public string ManualGrade { get; set; }
    }
}
