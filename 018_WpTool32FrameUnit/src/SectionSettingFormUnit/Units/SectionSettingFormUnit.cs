/*
 * Holds a static Initialize hook with an empty body, and a nested class whose private static field
 * references the TSectionSettingForm type.
 */
namespace SectionSettingFormUnit.Units
{
    public sealed class SectionSettingFormUnit
    {
        public static void Initialize()
        {
        }
        private static class UnitTypes
        {
            private static TSectionSettingForm TSectionSettingForm;
        }
    }
}
