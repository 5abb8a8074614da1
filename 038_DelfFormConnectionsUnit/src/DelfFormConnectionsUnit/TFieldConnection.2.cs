namespace DelfFormConnectionsUnit {
    /// <summary>
    /// Declares no fields or methods, so instances hold no data of their own.
    /// </summary>
    public class TFieldConnection {
    }
}
