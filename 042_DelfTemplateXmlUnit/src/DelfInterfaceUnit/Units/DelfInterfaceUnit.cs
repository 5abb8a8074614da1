/*
 * An empty sealed class that stands for the DelfInterfaceUnit unit and has no members.
 */
namespace DelfInterfaceUnit.Units
{
    public sealed class DelfInterfaceUnit
    {
    }
}
