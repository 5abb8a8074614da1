/*
 * Backs the fee configuration page by keeping the chosen fee template and deployment master in the
 * project configuration. Both selections start from the stored IDs; changing either one through
 * its dialog command updates PConfig and calls FeeTemplateManager.Revert. A master change also
 * rebuilds the page's dynamic option editors. Those editors are first built once the view model
 * and page are combined, from TemDeployOptions, the deployments under the current master. Changing
 * one option passes its value to the template manager and recalculates the sum ratios.
 */
using System.Collections.Generic;
using System.Linq;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using Module.JalleRix.Common;
using AlriVik.Frame.ViewModel;
using Unity;
using ZALRIZA.AppBase.DbCore;
using DevExpress.Xpf.Editors;
using AlriVik.Frame.EditForm;
using Prism.Commands;
using AlriVik.Infrastucture.Interface;
using PageViewModel = ZALRIZA.AppBase.FrameCore.PageViewModel;

namespace Module.JalleRix.Components.FetchFee
{
    public class FeeConfigurationPageViewModel : PageViewModel
    {
        public FeeConfigurationPage Page => View as FeeConfigurationPage;
        public FACTemplate _FeeTemplate;
        public FeeTemDeploy _TemDeployMaster;
        public ProjectConfig PConfig { get; set; }
        public ProjectInfo PInfo { get; set; }
        public FACTemplate FeeTemplate
        {
            get { return _FeeTemplate; }
            set
            {
                // Selecting the template that is already configured does nothing, so no Revert
                // runs.
                if (value.ID != PConfig.FACTemplateID)
                {
                    SetProperty(ref _FeeTemplate, value);
                    // Revert receives the new ID directly, because PConfig.FACTemplateID is only
                    // updated on the next line.
                    ProjectBase.DbProject.FeeTemplateManager.Revert(PConfig.TemDeployMaster, value.ID);
                    PConfig.FACTemplateID = value.ID;
                }
            }
        }
        public FeeTemDeploy TemDeployMaster
        {
            get { return _TemDeployMaster; }
            set
            {
                // As with the template, selecting the current master is a no-op.
                if (value.ID != PConfig.TemDeployMaster)
                {
                    SetProperty(ref _TemDeployMaster, value);
                    // PConfig.TemDeployMaster must be set before Revert, which reads it.
                    PConfig.TemDeployMaster = value.ID;
                    ProjectBase.DbProject.FeeTemplateManager.Revert(PConfig.TemDeployMaster, PConfig.FACTemplateID);
                    // TemDeployOptions now filters by the new master, so the rebuilt editors show
                    // that master's children; the null-conditional skips this before a page is
                    // attached.
                    this.Page?.CreateUI(TemDeployOptions, dbProject.FeeTemplateManager.FactorOptionConfig);
                }
            }
        }
        /// <summary>
        /// Recomputed on every read, so it always follows the current master.
        /// </summary>
        public List<FeeTemDeploy> TemDeployOptions => TemDeploys.Where(m => m.PID == TemDeployMaster.ID).ToList();
        public List<FeeTemDeploy> TemDeploys { get; set; }
        public List<FeeTemArgs> TemArgs { get; set; }
        public List<string> Units { get; set; } = new List<string> { "元", "万元" };

        public DelegateCommand ChangeTemDeployMasterCommand
        {
            get
            {
                // When the backing field is null, each read of this property creates a new
                // command.
                return _ChangeTemDeployMasterCommand ?? new DelegateCommand(() =>
                {
                    ChangeTemDeployMaster();
                });
            }
        }
        public DelegateCommand ChangeFeeTemplateCommand
        {
            get
            {
                return _ChangeTemplateCommand ?? new DelegateCommand(() =>
                {
                    ChangeFeeTemplate();
                });
            }
        }
        public DelegateCommand<object> ChangeOptionCommand
        {
            get
            {
                return _ChangeOptionCommand ?? new DelegateCommand<object>(o =>
                {
                    ChangeTemDeployMasterOption(o);
                });
            }
        }
        public DelegateCommand _ChangeTemplateCommand;
        public DelegateCommand _ChangeTemDeployMasterCommand;
        public DelegateCommand<object> _ChangeOptionCommand;

        public FeeConfigurationPageViewModel(IUnityContainer Container) : base(Container)
        {
            this.PConfig = dbProject.PConfig;
            this.PInfo = dbProject.PInfo;
            // First throws if no deployment or template has the configured ID, so the constructor
            // needs a project configuration that points at existing entries.
            _TemDeployMaster = DbFactorSetting.Instance.FeeTemDeploy.First(m => m.ID == this.PConfig.TemDeployMaster);
            _FeeTemplate = DbFactorSetting.Instance.FeeTemplates.Where(m => m.ID == dbProject.PConfig.FACTemplateID).First();
            TemDeploys = DbFactorSetting.Instance.FeeTemDeploy.ToList();
            TemArgs = DbFactorSetting.Instance.FeeTemArgs.ToList();
            // The UI is built only after combining, because Page is the attached view cast to
            // FeeConfigurationPage and is not available during construction.
            CombinComplete += (s, e) => { when_pageCreate_by_uiCreate(); };
        }
        public void when_pageCreate_by_uiCreate()
        {
            this.Page.CreateUI(TemDeployOptions, dbProject.FeeTemplateManager.FactorOptionConfig);
        }
        void ChangeTemDeployMasterOption(object o = null)
        {
            // The option value is read from the editor that raised the command; if o is not a
            // ComboBoxEdit, str is null.
            var str = (o as ComboBoxEdit)?.EditValue.ToString();
            dbProject.FeeTemplateManager.UpdateOptionAndProjcet(str);
            // The sum ratios are recalculated after the option change has been stored.
            dbProject.FeeTemplateManager.update_fee_detail_sum_ratio();
        }
        public void ChangeTemDeployMaster()
        {
            var dia = TemDeployMasterPageViewModel.ShowDialog(this.Container, this.TemDeployMaster, _FeeTemplate);
            // A cancelled dialog leaves the current master unchanged.
            if (dia.DialogResult != true) { return; }
            var data = dia.DataContext as TemDeployMasterPageViewModel;
            this.TemDeployMaster = data?.Data;
        }
        public void ChangeFeeTemplate()
        {
            var dia = FeeTemplate1PageViewModel.ShowDialog(this.Container, this.FeeTemplate);
            if (dia.DialogResult != true) { return; }
            var data = dia.DataContext as FeeTemplate1PageViewModel;
            // The setter runs the same change-only-on-new-ID path as when the template is set
            // directly.
            this.FeeTemplate = data?.Data;
        }
    }
}
