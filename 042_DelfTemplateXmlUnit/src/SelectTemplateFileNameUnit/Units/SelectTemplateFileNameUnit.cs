/*
 * An empty sealed class that stands for the SelectTemplateFileNameUnit unit and has no members.
 */
namespace SelectTemplateFileNameUnit.Units
{
    public sealed class SelectTemplateFileNameUnit
    {
    }
}
