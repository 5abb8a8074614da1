using Borland.Delphi;
using DocumentGeneratorModelUnit;
using WordProcessorModelUnit;

namespace AuditWpRoutinesUnit
{
    /// <summary>
    /// The audit program's routines on its word-processor documents and document generator templates: their attributes
    /// (made the first time they are asked for), and the template a document is connected to: the template of the same
    /// identifier in the document's storage unit.
    /// </summary>
    [TUnitName("AuditWpRoutinesUnit")]
    public static partial class TWpRoutines
    {
        /// <summary>The audit attribute of the document (a new empty one kept with it when it has none).</summary>
        public static AuditWpAttributeUnit.TAuditWpAttribute GetWpAttribute(TWordProcessorModel WpModel)
        {
            AuditWpAttributeUnit.TAuditWpAttribute Result = WpModel.Attributes.Find(AuditWpAttributeUnit.TAuditWpAttribute.AttributeId) as AuditWpAttributeUnit.TAuditWpAttribute;
            if (Result == null)
            {
                Result = new AuditWpAttributeUnit.TAuditWpAttribute();
                WpModel.Attributes.Add(Result);
            }
            return Result;
        }

        /// <summary>The audit attribute of the template (a new empty one kept with it when it has none).</summary>
        public static AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute GetWpTemplateAttribute(TDocumentGeneratorModel DgdModel)
        {
            AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute Result = DgdModel.Attributes.Find(AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute.AttributeId) as AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute;
            if (Result == null)
            {
                Result = new AuditWpTemplateAttributeUnit.TAuditWpTemplateAttribute();
                DgdModel.Attributes.Add(Result);
            }
            return Result;
        }

        /// <summary>The document made from the template (the document of the same identifier); nil when there is none.</summary>
        public static TWordProcessorModel FindWpConnectedToTemplate(AuditStorageUnit.TAuditStorageUnit StorageUnit, TDocumentGeneratorModel DgdModel)
        {
            return DgdModel == null ? null : StorageUnit.WpModelManager.FindModel(DgdModel.Identifier);
        }

        /// <summary>The template the document is made from (the template of the same identifier); nil when there is none.</summary>
        public static TDocumentGeneratorModel FindTemplateConnectedToWp(AuditStorageUnit.TAuditStorageUnit StorageUnit, TWordProcessorModel WpModel)
        {
            return WpModel == null ? null : StorageUnit.DgdModelManager.FindModel(WpModel.Identifier);
        }

        /// <summary>Whether the document is made from a template of its storage unit.</summary>
        public static bool IsWpConnectedToTemplate(TWordProcessorModel WpModel)
        {
            AuditStorageUnit.TAuditStorageUnit StorageUnit = WpModel == null || WpModel.ModelManager == null || WpModel.ModelManager.StorageUnit == null
                ? null : WpModel.ModelManager.StorageUnit.Owner as AuditStorageUnit.TAuditStorageUnit;
            return StorageUnit != null && FindTemplateConnectedToWp(StorageUnit, WpModel) != null;
        }

        /// <summary>The storage unit's template made from the archive's template aTemplateDocIdGuid; nil when it has none.</summary>
        public static TDocumentGeneratorModel GetTemplateFromTemplateDocIdGuid(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, string aTemplateDocIdGuid)
        {
            AuditStorageUnit.TAuditStorageUnit StorageUnit = AppStorageUnit as AuditStorageUnit.TAuditStorageUnit;
            return StorageUnit == null ? null : GetTemplateFromTemplateDocIdGuid(StorageUnit.DgdModelManager, aTemplateDocIdGuid);
        }

        /// <summary>Deletes every template of the storage unit (the documents made from them stay).</summary>
        public static void DeleteAllDgdTemplates(AuditStorageUnit.TAuditStorageUnit StorageUnit)
        {
            StorageUnit.DgdModelManager.DeleteAllModels();
        }
    }
}
