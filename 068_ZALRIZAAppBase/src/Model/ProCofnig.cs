/*
 * Persists a single string parameter value as a row of the PRO_Base_Info SQLite table.
 */
using SQLite;
using ZALRIZA.AppBase.FrameCore;

namespace ZALRIZA.AppBase.Model
{
    [Table("PRO_Base_Info")]
    public class ProCofnig : AModel
    {
        /// <summary>
        /// 参数值
        /// </summary>
        public string Value { get; set; }
    }
}
