/*
 * Declares a class that has no members, so it carries no data.
 */
namespace DelfViewBridgeUnit
{
    public class TFieldData
    {
    }
}
