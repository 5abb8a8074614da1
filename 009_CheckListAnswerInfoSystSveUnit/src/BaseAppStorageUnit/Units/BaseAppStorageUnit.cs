namespace BaseAppStorageUnit.Units
{
    /// <summary>
    /// Unit class of BaseAppStorageUnit (the units that use it run its class constructor first).
    /// </summary>
    [Borland.Delphi.TUnitName("BaseAppStorageUnit")]
    public sealed class BaseAppStorageUnit
    {
    }
}
