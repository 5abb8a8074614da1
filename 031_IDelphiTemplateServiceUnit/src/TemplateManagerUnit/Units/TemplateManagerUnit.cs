/*
 * Declares the unit class of TemplateManagerUnit, which is sealed and empty.
 */
namespace TemplateManagerUnit.Units
{
    public sealed class TemplateManagerUnit
    {
    }
}
