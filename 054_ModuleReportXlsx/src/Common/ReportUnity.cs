/*
 * Holds module-wide report state behind a lazily created singleton: the current report group, a
 * report source manager, and flags read from the open project. Creating it fetches the template ID
 * and name list from the server once and caches it under the type's full name. A failure only
 * shows an error box, and the instance is still built.
 */
using DevExpress.Spreadsheet;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using ZALRIZA.AppBase;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.Report;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.DataManager;
using AlriVik.Frame.Controls;
using AlriVik.Infrastucture.Utility;

namespace Module.ReportXlsx.Common
{
    public class EReportUnity
    {
        private static EReportUnity _instance;
        public static EReportUnity Instance => _instance ?? (_instance = new EReportUnity(ModuleFactory.StaticContainer));

        private DbCache dbCache => DbCache.Instance;
        public Data.ReportSourceManater SourceManager { get; } = new Data.ReportSourceManater();

        private ReportGroup _CurrentGroup;
        public ReportGroup CurrentGroup
        {
            // Until a group is set, the first cached ReportGroup is used. Setting null makes the
            // next read pick the first one again.
            get => _CurrentGroup ?? (_CurrentGroup = dbCache.Items<ReportGroup>().FirstOrDefault());
            set => _CurrentGroup = value;
        }
        public void SetCurrentTemplate(string ID)
        {
            // Looks the group up by ID in the cache and makes it current.
            CurrentGroup = dbCache.Item<ReportGroup>(ID);
        }
        readonly IUnityContainer Container;
        public EReportUnity(IUnityContainer Container)
        {
            this.Container = Container;

            try
            {
                var client = Container.Resolve<WebService<FReportTemplate>>();
                var result = client.GetAsync<List<FReportTemplate>>("/TmpIDName").WaitForResult();
                client.CacheService.Add<FReportTemplate>(typeof(FReportTemplate).FullName, result);

            }
            catch (Exception e)
            {
                Messagebox.MessageShow("链接到服务器失败" + e.ToString(), System.Windows.MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// True for an admin login, or when the open project's config grants report management.
        /// </summary>
        public bool IsRptManager => GlobalConsts.LoginAdmin || ProjectBase.Instance.DbProject.PConfig.RptManager;

        public bool IsEmptyRowFullPage => ProjectBase.Instance.DbProject.PConfig.EmptyRowFullPage;
    }
}
