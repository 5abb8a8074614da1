namespace PostConnectionUnit
{
    /// <summary>The posts a routine (or a risk) can be connected to, each marked when it is connected.</summary>
    [Borland.Delphi.TUnitName("PostConnectionUnit")]
    public interface IPostConnections
    {
        int PostConnectionCount { get; }

        TPostConnection this[int Index] { get; }
    }
}
