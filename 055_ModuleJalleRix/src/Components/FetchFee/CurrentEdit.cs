/*
 * Records one edited field's name with its old and new decimal values.
 */
namespace Module.JalleRix.Components.FetchFee
{
    public class CurrentEdit
    {
        public string FieldName { get; set; }
        public decimal NewValue { get; set; }
        public decimal OldValue { get; set; }
    }
}
