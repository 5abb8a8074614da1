namespace Cyvevia.Engines.Delf.Base
{
    /// <summary>A personal or organisation number; its encoded form is "&lt;&lt;number&gt;&gt;".</summary>
    public class ValueSsn : ValueString
    {
        public ValueSsn(string value)
            : base(EncodedParser.RemoveDateAndSsnSyntax(value))
        {
        }

        public override string Encoded
        {
            get { return EncodedParser.Ssn(String); }
        }
    }
}
