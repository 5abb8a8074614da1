/*
 * Declares the unit class of TemplateFileBaseUnit, which is sealed and empty.
 */
namespace TemplateFileBaseUnit.Units
{
    public sealed class TemplateFileBaseUnit
    {
    }
}
