using MvModelUnit;
using MvNavigationTreeUnit;

namespace AuditConversionDanUnit
{
    public partial class TAuditConversionDan
    {
        /// <summary>Adds the amounts of documentation aAmounts to the navigation item aGuid (nothing when the tree has no such item).</summary>
        internal void EditAmountOfDocumentation(AuditStorageUnit.TAuditStorageUnit aStorageUnit, string aGuid, TAmountOfDocumentationSet aAmounts)
        {
            TItemMd Item = TItemMd.FindItemMdFromGuid(aGuid, aStorageUnit);
            if (Item != null)
                CountrySpecificBaseUnit.TBaseCountrySpecific.SetAmountOfDocumentation(CountrySpecificBaseUnit.TBaseCountrySpecific.FuncSetBit.fsAdd, Item, aAmounts);
        }

        /// <summary>The post a model of the company description names (its value), when the audit programme has that post; "" otherwise.</summary>
        internal string RevertVisualPostIdToPostId(AuditStorageUnit.TAuditStorageUnit aStorageUnit, TMd aModel)
        {
            string Post = aModel.ValueAsString().Trim();
            TMd Posts = MvAuditStepModelsUnit.TAuditStepHandler.FindAuditPostList(aStorageUnit, MvAuditStepModelsUnit.TAuditListKind.alTemplateType);
            return Post != "" && Posts != null && Posts.FindModel(Post, false) != null ? Post : "";
        }
    }
}
