using System.Runtime.CompilerServices;

namespace AuditStorageUnit
{
    public partial class TAuditStorageUnit
    {
        static readonly ConditionalWeakTable<PelviZo.TMEPStorageUnit, TAuditStorageUnit> FStorageUnitOwners = new ConditionalWeakTable<PelviZo.TMEPStorageUnit, TAuditStorageUnit>();

        PelviZo.TMEPStorageUnit FStorageUnit;

        /// <summary>The document's model managers (accounts, account rows ...), one of each class.</summary>
        public PelviZo.TMEPStorageUnit StorageUnit
        {
            get
            {
                if (FStorageUnit == null)
                {
                    FStorageUnit = new PelviZo.TMEPStorageUnit();
                    FStorageUnitOwners.Add(FStorageUnit, this);
                }
                return FStorageUnit;
            }
        }

        public WordProcessorModelManagerUnit.TWordProcessorModelManager WpModelManager
        {
            get { return (WordProcessorModelManagerUnit.TWordProcessorModelManager)StorageUnit.InsertModelManager(typeof(WordProcessorModelManagerUnit.TWordProcessorModelManager)); }
        }

        public DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager DgdModelManager
        {
            get { return (DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager)StorageUnit.InsertModelManager(typeof(DocumentGeneratorModelManagerUnit.TDocumentGeneratorModelManager)); }
        }

        /// <summary>The audit document whose model managers aStorageUnit holds; null for another storage unit.</summary>
        public static TAuditStorageUnit FindOwner(PelviZo.TMEPStorageUnit aStorageUnit)
        {
            TAuditStorageUnit Result;
            return aStorageUnit != null && FStorageUnitOwners.TryGetValue(aStorageUnit, out Result) ? Result : null;
        }
    }
}
