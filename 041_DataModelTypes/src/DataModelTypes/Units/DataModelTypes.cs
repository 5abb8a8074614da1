/*
 * Empty unit class of DataModelTypes; it runs no initialisation code.
 */
namespace DataModelTypes.Units
{
    public sealed class DataModelTypes
    {
    }
}
