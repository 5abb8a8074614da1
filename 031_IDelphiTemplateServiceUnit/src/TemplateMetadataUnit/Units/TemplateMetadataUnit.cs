/*
 * Declares the unit class of TemplateMetadataUnit, which is sealed and memberless.
 */
namespace TemplateMetadataUnit.Units
{
    public sealed class TemplateMetadataUnit
    {
    }
}
