/*
 * General settings stored in the JSON file named by the attribute. Default builds a new instance
 * with a ten-minute autosave each time it is read.
 */
using ZALRIZA.BasicDevelopmentKit.Config;

namespace ZALRIZA.AppBase.Config
{
    /// <summary>
    /// 常规设置
    /// </summary>
    [Configuration("Config\\SlsdAppConfig.json")]
    public class SlsdAppConfigModel : IConfig<SlsdAppConfigModel>
    {
        /// <summary>
        /// 自动保存间隔（分钟）
        /// </summary>
        public double AutoSaveMinute { get; set; }

        public SlsdAppConfigModel Default => new SlsdAppConfigModel { AutoSaveMinute = 10 };
    }
}
