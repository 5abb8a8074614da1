/*
 * An empty unit class whose class constructor is run by TNoSelectTemplateFileName's static
 * constructor.
 */
namespace NoSelectTemplateFileNameUnit.Units
{
    public sealed class NoSelectTemplateFileNameUnit
    {
    }
}
