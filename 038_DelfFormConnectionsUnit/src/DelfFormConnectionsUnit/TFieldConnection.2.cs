namespace DelfFormConnectionsUnit {
    /// <summary>
    /// This part declares no fields or methods of its own.
    /// </summary>
    public partial class TFieldConnection {
    }
}
