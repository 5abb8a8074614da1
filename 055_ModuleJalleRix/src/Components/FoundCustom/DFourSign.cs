/*
 * Immutable pair that carries a selected item together with its details; the constructor sets
 * both, and both are exposed read-only.
 */
namespace Module.JalleRix.Components.FoundCustom
{
    /// <summary>
    /// 选中的自编定额（Ration）及其明细（Details），作为选择事件的参数
    /// </summary>
    public class DFourSign<TRation, TDetails>
    {
        public DFourSign(TRation ration, TDetails details)
        {
            Ration = ration;
            Details = details;
        }

        public TRation Ration { get; }

        public TDetails Details { get; }
    }
}
