namespace XbrlExportElementSettingsFormUnit
{
    /*internal*/ public delegate bool TXbrlExportElementSettingsFormValidationEvent(XbrlExportElementSettingUnit.TXbrlExportElementSetting aElementSetting);
}
