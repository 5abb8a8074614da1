namespace ReSimpleTypesUnit.Units
{
    /// <summary>The unit class of ReSimpleTypesUnit: its constants.</summary>
    public sealed class ReSimpleTypesUnit
    {
        /// <summary>Every template type.</summary>
        public static readonly global::ReSimpleTypesUnit.TTemplateTypes AllTemplateTypes = new global::ReSimpleTypesUnit.TTemplateTypes();
    }
}
