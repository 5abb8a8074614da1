/*
 * Empty holder class that names the CyveviaSystemTypes unit; it keeps no state.
 */
namespace CyveviaSystemTypes.Units
{
    public sealed class CyveviaSystemTypes
    {
    }
}
