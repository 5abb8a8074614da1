/*
 * Declares an empty internal class with no members or behaviour.
 */
namespace Module.ReportXlsx.Components.FacotrExplePage
{
    class Class1
    {
    }
}
