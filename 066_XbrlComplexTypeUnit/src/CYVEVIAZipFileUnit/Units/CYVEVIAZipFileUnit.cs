/*
 * An empty sealed class; it declares no members of its own.
 */
namespace CYVEVIAZipFileUnit.Units
{
    public sealed class CYVEVIAZipFileUnit
    {
    }
}
