/*
 * Gives the labour and machinery adjustment factors for an altitude from a fixed table of altitude
 * bands.
 */
namespace ZALRIZA.AppBase.Common.Core
{
    /// <summary>
    /// 高原地区（海拔2000m以上）人工、机械定额的调整系数
    /// </summary>
    public static class Altitude
    {
        private static readonly decimal[,] Table =
        {
            // 海拔上限(m), 人工, 机械
            { 2500m, 1.10m, 1.25m },
            { 3000m, 1.15m, 1.35m },
            { 3500m, 1.20m, 1.45m },
            { 4000m, 1.25m, 1.55m },
            { 4500m, 1.30m, 1.65m },
            { 5000m, 1.35m, 1.75m },
        };

        /// <summary>
        /// 海拔对应的（人工系数，机械系数）；2000m及以下为1
        /// </summary>
        public static (decimal, decimal) CalculateModulus(decimal altitude)
        {
            if (altitude <= 2000m) return (1m, 1m);
            int last = Table.GetLength(0) - 1;
            // Column 0 is each band's inclusive upper bound. For example, 2600m passes the 2500
            // row and stops at 3000, giving (1.15, 1.35). Anything above 5000m keeps the last row,
            // (1.35, 1.75).
            for (int i = 0; i <= last; i++)
                if (altitude <= Table[i, 0]) return (Table[i, 1], Table[i, 2]);
            return (Table[last, 1], Table[last, 2]);
        }
    }
}
