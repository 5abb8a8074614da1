namespace MvNavigationTreeUnit
{
    /// <summary>The amounts of documentation (the kinds of assignment) an item of the navigation tree is shown for, one flag each.</summary>
    [System.Flags]
    [Borland.Delphi.TUnitName("MvNavigationTreeUnit")]
    public enum TAmountOfDocumentationSet
    {
        amMinimal = 1,
        amLimited = 2,
        amFull = 4,
        amFull_Min = 8,
        amFull_Lim = 16,
        amFull_Full = 32,
        amFull_Add = 64,
        amFull_Acc = 128,
        amTaxcre = 256,
        amFound = 512,
        amChange = 1024,
        amBudg = 2048,
        amMoms = 4096,
        amCovidEnd = 8192
    }

    public partial class TItemMd
    {
        internal TAmountOfDocumentationSet FAmountOfDocumentation;
        internal bool FSmallDocumentation;
        internal bool FSignable;

        /// <summary>The amounts of documentation the item is shown for; none set means none is given yet.</summary>
        public TAmountOfDocumentationSet AmountOfDocumentation
        {
            get { return FAmountOfDocumentation; }
            set { FAmountOfDocumentation = value; }
        }

        /// <summary>Whether the item belongs to the small documentation (the older files' single flag for it).</summary>
        public bool SmallDocumentation
        {
            get { return FSmallDocumentation; }
            set { FSmallDocumentation = value; }
        }

        /// <summary>Whether the item's form is signed (and dated) by the auditor.</summary>
        public bool Signable
        {
            get { return FSignable; }
            set { FSignable = value; }
        }

        /// <summary>The address of the item's form data; "" for an item that opens no form.</summary>
        public virtual string GetMvAddress()
        {
            return "";
        }

        /// <summary>The item's form data, made when the file has none; nil for an item that opens no form.</summary>
        public virtual AuditFormMdUnit.TAuditFormMd FormDataNeeded()
        {
            return null;
        }

        /// <summary>Takes over the extenders of aSource (the files attached to it ...), which then has none.</summary>
        public void GetModelsExtenders(TItemMd aSource)
        {
            foreach (MvModelUnit.IMvExtender Extender in aSource.FExtenders)
                AddExtender(Extender);
            aSource.FExtenders.Clear();
        }
    }
}
