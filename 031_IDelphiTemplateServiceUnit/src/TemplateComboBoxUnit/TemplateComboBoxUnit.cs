/*
 * Defines a callback that receives a TObjectList of template metadata; it returns nothing, so any
 * filtering acts on that list.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using TemplateMetadataUnit;

namespace TemplateComboBoxUnit
{
    [TUnitName("TemplateComboBoxUnit")]
    public delegate void TFilterTemplateMetaDataEvent(TObjectList aTemplateMetaDataList);
}
