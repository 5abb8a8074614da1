/*
 * Empty unit class of SimpleObjects; it runs no initialisation code.
 */
namespace SimpleObjects.Units
{
    public sealed class SimpleObjects
    {
    }
}
