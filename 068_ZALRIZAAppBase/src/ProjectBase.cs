/*
 * Keeps one shared project core: the open DbProject, its undo history in Am, the Unity container
 * and a mapper resolved from it. InitPro must run first, because Mapper resolves through Container
 * and InitPro starts the auto-save timer. OpenProject closes whatever is open, reloads the factor
 * settings and custom foundations that the cleared cache lost, loads the new file and raises
 * ProjectOpened. Clicks on recent documents take the same path.
 */
using System;
using System.IO;
using System.Windows.Input;
using System.Windows.Threading;
using AutoMapper;
using Unity;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Config;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.Undo;

namespace ZALRIZA.AppBase
{
    /// <summary>
    /// 项目核心：当前打开的项目库、撤销管理、对象映射与自动保存
    /// </summary>
    public class ProjectBase
    {
        private static ProjectBase _instance;
        /// <summary>
        /// The timer is built once, so its interval comes from AutoSaveMinute at first access, and
        /// later changes to that setting are not seen.
        /// </summary>
        private static DispatcherTimer _autoSaveTimer;
        private RecentDocumentHelp _recentDocumentHelp;
        private IMapper _mapper;

        public static ProjectBase Instance => _instance ?? (_instance = new ProjectBase());

        /// <summary>
        /// 自动保存计时器，间隔取常规设置的分钟数
        /// </summary>
        public static DispatcherTimer AutoSaveTimer => _autoSaveTimer ?? (_autoSaveTimer = new DispatcherTimer { Interval = new TimeSpan(0, (int)SLSDConfigSet.Instance.AutoSaveMinute, 0) });

        /// <summary>
        /// 当前打开的项目，未打开时为null
        /// </summary>
        public DbProject DbProject { get; private set; }

        /// <summary>
        /// 撤销/重做
        /// </summary>
        public ActionManager Am { get; } = new ActionManager();

        public IUnityContainer Container { get; private set; }

        /// <summary>
        /// 模块注册的映射（容器中的IMapper）
        /// </summary>
        public IMapper Mapper
        {
            // Before InitPro, Container is null, so the result is null and nothing is cached; a
            // later call resolves again.
            get => _mapper ?? (_mapper = Container?.Resolve<IMapper>());
            set => _mapper = value;
        }

        /// <summary>
        /// 最近打开的文件
        /// </summary>
        public RecentDocumentHelp RecentDocumentHelp
        {
            get
            {
                if (_recentDocumentHelp == null)
                {
                    _recentDocumentHelp = new RecentDocumentHelp();
                    // Clicking a recent file opens it, and throws FileNotFoundException when the
                    // file is gone.
                    _recentDocumentHelp.ItemClick = OpenProject;
                }
                return _recentDocumentHelp;
            }
        }

        /// <summary>
        /// 项目打开后
        /// </summary>
        public event EventHandler<DbProject> ProjectOpened;

        /// <summary>
        /// 初始化核心：容器与保存命令，保存命令由自动保存计时器定时执行
        /// </summary>
        public void InitPro(IUnityContainer container, ICommand saveCommand)
        {
            Container = container;
            // Each call adds another handler to the shared timer, so calling InitPro twice runs
            // the save command twice on every tick.
            AutoSaveTimer.Tick += (s, e) =>
            {
                if (DbProject != null && saveCommand != null && saveCommand.CanExecute(null))
                    saveCommand.Execute(null);
            };
            AutoSaveTimer.Start();
        }

        /// <summary>
        /// 新建项目文件
        /// </summary>
        public void CreateProject(string dbFileName, ProjectConfig config, ProjectInfo proInfo)
        {
            // This only writes the new file and leaves DbProject unchanged, so OpenProject is
            // needed to work on it.
            var dbProject = new DbProject(dbFileName);
            dbProject.CreateDbConn(dbFileName);
            dbProject.CreateProject(dbFileName, config, proInfo);
        }

        /// <summary>
        /// 打开项目文件：关闭当前项目，清空缓存与撤销记录，再读入要素设置（其取费模板等在缓存中）、自编定额与新项目
        /// </summary>
        public void OpenProject(string dbFileName)
        {
            // The file is checked before anything is closed, so a missing file leaves the current
            // project open.
            if (!File.Exists(dbFileName))
                throw new FileNotFoundException("项目文件不存在", dbFileName);
            CloseProject();
            // The factor settings' rows were in the cache that CloseProject cleared; the project's fee templates are
            // taken from them, so they are read in again first.
            DbFactorSetting.Factor(DbFactorSetting.Instance.dbPath);
            // So are the user's own foundations (自编定额), kept for every project beside the factor settings.
            DbFoundCustom.Factor(Path.Combine(Path.GetDirectoryName(DbFactorSetting.Instance.dbPath), "FoundCustom.db"));
            var dbProject = new DbProject(dbFileName);
            dbProject.CreateDbConn(dbFileName);
            dbProject.LoadProject();
            // DbProject is set only after LoadProject returns; if loading throws, no project is
            // open, since the old one is already closed.
            DbProject = dbProject;
            ProjectOpened?.Invoke(this, dbProject);
        }

        /// <summary>
        /// 关闭当前项目
        /// </summary>
        public void CloseProject()
        {
            DbProject?.Conn?.Dispose();
            DbProject = null;
            // Cached objects and undo actions belong to the closed project, so both are dropped
            // with it.
            DbCache.Instance.ObjCache.Clear();
            Am.Clear();
        }

        /// <summary>
        /// 保存当前项目（全部数据与配置）
        /// </summary>
        public void SaveProject()
        {
            DbProject?.SaveAll();
        }

        /// <summary>
        /// 压缩项目文件
        /// </summary>
        public static void DBVACUUM()
        {
            // VACUUM rebuilds the database file to give back unused space; nothing runs when no
            // project is open.
            Instance.DbProject?.Conn.Execute("VACUUM");
        }
    }
}
