namespace DocumentGeneratorUtilsUnit.Units
{
    /// <summary>The unit class of DocumentGeneratorUtilsUnit, which the page settings and stream units initialise; no file holds more of the unit.</summary>
    public sealed class DocumentGeneratorUtilsUnit
    {
    }
}
