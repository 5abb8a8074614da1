/*
 * Declares two classes that have no fields, methods or behaviour.
 */
namespace DelfFormConnectionsUnit
{
    public class TPossibleConnection
    {
    }

    public class TDelfConnections
    {
    }
}
