/*
 * Declares an empty internal class that carries no data and no behaviour.
 */
namespace ZALRIZA.AppBase.Model.FoundAdv
{
    class ReportModel
    {
    }
}
