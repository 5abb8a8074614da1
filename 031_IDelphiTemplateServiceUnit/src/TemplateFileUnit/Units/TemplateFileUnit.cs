/*
 * Declares the unit class of TemplateFileUnit, which is sealed and memberless.
 */
namespace TemplateFileUnit.Units
{
    public sealed class TemplateFileUnit
    {
    }
}
