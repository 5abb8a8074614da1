/*
 * An empty sealed class that holds no members and no code.
 */
namespace SortedObjectListUnit.Units
{
	public sealed class SortedObjectListUnit
	{
	}
}
