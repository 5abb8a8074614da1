using MvNavigationTreeUnit;

namespace CountrySpecificNorUnit
{
    /// <summary>The Norwegian version's parts of the navigation tree.</summary>
    [Borland.Delphi.TUnitName("CountrySpecificNorUnit")]
    public class TNorCountrySpecific : CountrySpecificBaseUnit.TBaseCountrySpecific
    {
        /// <summary>
        /// Puts the analysis head form (the item holding the analyses) into aParent, first when aFirst (else last), and hands
        /// it back; an analysis head aParent holds already is handed back as it is.
        /// </summary>
        public static TItemMd AddAnalysisHeadItemMd(TItemMd aParent, bool aFirst)
        {
            string ClassName = MvModelUnit.TMd.ClassName(MvAnalysisHeadUnit.TMvAnalysisHeadModel.Metaclass.Instance);
            for (int I = 0; I < aParent.ModelCount(); I++)
            {
                TMvFormItemMd Existing = aParent.GetModel(I) as TMvFormItemMd;
                if (Existing != null && Existing.ModelClassName == ClassName)
                    return Existing;
            }
            TMvFormItemMd Item = new TMvFormItemMd(ClassName, MvAnalysisHeadUnit.TMvAnalysisHeadModel.Metaclass.Instance.HardCodedFormId(), "Analyse", 0, AuditBasicUnit.TAuditBasic.CreateGUID(false), false, false, TItemType.itFormWithAddress, true, TVisible.vsAlways);
            if (aFirst)
                aParent.InsertModel(0, Item, true);
            else
                aParent.AddModel(Item, true);
            return Item;
        }

        /// <summary>Puts the item that shows the import control (its command "ShowImportControlView") into aItem, when it has none.</summary>
        public static void AddImportControlToItemMd(TItemMd aItem)
        {
            for (int I = 0; I < aItem.ModelCount(); I++)
            {
                TCommandItemMd Existing = aItem.GetModel(I) as TCommandItemMd;
                if (Existing != null && Existing.CommandName == "ShowImportControlView")
                    return;
            }
            aItem.AddModel(new TCommandItemMd(AuditBasicUnit.TAuditBasic.CreateGUID(false), "Importkontroll", "ShowImportControlView"), true);
        }
    }
}
