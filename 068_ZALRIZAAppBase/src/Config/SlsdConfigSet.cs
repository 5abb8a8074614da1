/*
 * Holds the process-wide settings object and the save event. The settings are loaded once in the
 * static constructor from ConfigBuilder, or taken from a new model's Default when nothing is read.
 */
using System;
using ZALRIZA.BasicDevelopmentKit.Config;

namespace ZALRIZA.AppBase.Config
{
    /// <summary>
    /// 配置设置
    /// </summary>
    public class SLSDConfigSet
    {
        public static ConfigurationBuilder<SlsdAppConfigModel> ConfigBuilder { get; private set; } = new ConfigurationBuilder<SlsdAppConfigModel>();
        static SlsdAppConfigModel s_instance;
        static SLSDConfigSet()
        {
            s_instance = ConfigBuilder.Read() ?? new SlsdAppConfigModel().Default;
            // Applies the saved auto-save minutes to ProjectBase.AutoSaveTimer on every save.
            OnConfigSave += (s, e) =>
            {
                ProjectBase.AutoSaveTimer.Interval = new TimeSpan(0, (int)s_instance.AutoSaveMinute, 0);
            };
        }

        /// <summary>
        /// 实例
        /// </summary>
        public static SlsdAppConfigModel Instance
        {
            get
            {
                return s_instance;
            }
        }
        /// <summary>
        /// 配置保存
        /// </summary>
        public static EventHandler<SlsdAppConfigModel> OnConfigSave;
    }
}
