namespace DGDStyleModelManagerUnit.Units
{
    /// <summary>The unit class of DGDStyleModelManagerUnit (the style settings' model manager), which the style settings component initialises; no file holds more of the unit.</summary>
    public sealed class DGDStyleModelManagerUnit
    {
    }
}
