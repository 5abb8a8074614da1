/*
 * Serves one shared project configuration, created lazily; SetProject loads it from a project, and
 * LoadCfg sets it directly.
 */
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;

namespace ZALRIZA.AppBase
{
    public class PConfigManager
    {
        private DbProject _dbp;
        private ProjectConfig _defautlCfg;
        private ProjectConfig _dbpCfg;
        private static PConfigManager _instance;

        public PConfigManager()
        {
            _defautlCfg = new ProjectConfig().Default;
        }

        public static PConfigManager Instance => _instance ?? (_instance = new PConfigManager());

        public void SetProject(DbProject dbp)
        {
            _dbp = dbp;
            // Whichever of SetProject or LoadCfg runs last replaces the stored configuration.
            this._dbpCfg = dbp.LoadConfigNullUseDefalut<ProjectConfig>(new ProjectConfig().Default);
        }

        public void LoadCfg(ProjectConfig cfg)
        {
            this._dbpCfg = cfg;
        }


        /// <summary>
        /// Returns the default built in the constructor until either setter has stored a non-null
        /// configuration.
        /// </summary>
        public ProjectConfig PConfig => _dbpCfg ?? _defautlCfg;
    }
}
