namespace ThreadStackUnit.Units
{
    /// <summary>The unit class of ThreadStackUnit, which the model manager's external functions initialise; no file holds more of the unit.</summary>
    public sealed class ThreadStackUnit
    {
    }
}
