/*
 * Declares the unit class of TemplateXml, which is sealed and empty.
 */
namespace TemplateXml.Units
{
    public sealed class TemplateXml
    {
    }
}
