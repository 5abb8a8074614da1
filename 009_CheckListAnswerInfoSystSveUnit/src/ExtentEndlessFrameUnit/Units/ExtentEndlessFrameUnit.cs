namespace ExtentEndlessFrameUnit.Units
{
    /// <summary>Unit class of ExtentEndlessFrameUnit (the frame's class constructor runs it; the unit keeps nothing of its own).</summary>
    [Borland.Delphi.TUnitName("ExtentEndlessFrameUnit")]
    public sealed class ExtentEndlessFrameUnit
    {
    }
}
