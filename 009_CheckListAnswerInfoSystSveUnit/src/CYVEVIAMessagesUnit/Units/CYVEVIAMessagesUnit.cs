/*
 * An empty unit class for CYVEVIAMessagesUnit with no members or start-up code.
 */
namespace CYVEVIAMessagesUnit.Units
{
    public static class CYVEVIAMessagesUnit
    {
    }
}
