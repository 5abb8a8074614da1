/*
 * Edits the project's configuration and rebuilds a panel of option combo boxes for one deploy
 * type. CreateUI stores the type, builds the panel through FactorOptionCreate and makes this view
 * model its DataContext, so each combo's EditValueChanged reaches ChangeOptionCommand, which hands
 * the chosen ID to the fee template manager. When that manager raises OnOptionChanged, the panel
 * is rebuilt for the last stored type, so CreateUI should run before any option change.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.LayoutControl;
using Prism.Commands;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.FrameCore.Controls;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.WandH;
using AlriVik.Frame.ViewModel;
using AlriVik.Infrastucture.Common;

namespace Module.JalleRix.Common
{
    public class FactorDeployConfigurationViewModel : EditValuePageViewModel<ProjectConfig>
    {
        private FrameworkElement _View;

        public FeeTemDeploy TemDeployMaster;






        public ProjectConfig PConfig => ZALRIZA.AppBase.ProjectBase.Instance.DbProject.PConfig;






        public DelegateCommand ApplayArgsCommand { get; set; }

        public override FrameworkElement View
        {
            // Until CreateUI assigns a built panel, reads get an empty UserControl.
            get => _View ?? (_View = new UserControl());
            set
            {
                SetProperty(ref _View, value);
            }
        }


        /// <summary>
        ///    选项菜单
        /// </summary>
        public IEnumerable<FeeTemDeploy> TemDeployOptions => DbFactorSetting.Instance.FeeTemDeploy.Where(m => m.PID == PConfig.TemDeployMaster);



        public Prism.Commands.DelegateCommand<object> _ChangeOptionCommand;
        /// <summary>
        /// Unless _ChangeOptionCommand is set elsewhere, each read returns a new command that
        /// forwards its parameter to ChangeTemDeployMasterOption.
        /// </summary>
        public Prism.Commands.DelegateCommand<object> ChangeOptionCommand => _ChangeOptionCommand ?? new DelegateCommand<object>((o) =>
        {

            ChangeTemDeployMasterOption(o);


        });


        public FactorDeployConfigurationViewModel(Unity.IUnityContainer Container) : base(Container)
        {

            EditValue.SetValue(dbProject.PConfig);


            // Any change to a PConfig property re-runs ApplayArgsCommand, if one has been
            // assigned.
            dbProject.PConfig.PropertyChanged += (s, e) =>
            {
                ApplayArgsCommand?.Execute();
            };


            dbProject.FeeTemplateManager.OnOptionChanged += (s, e) =>
            {

                CreateUI(temDeploy);

            };


        }



        FeeTemDeploy.TemDeployType temDeploy;

        public void CreateUI(FeeTemDeploy.TemDeployType temDeploy)
        {
            this.temDeploy = temDeploy;

            var header=EnumUtil.GetEnumDescription(temDeploy);

            View = Common.FactorOptionCreate.CreateUISpecificGroup(this.TemDeployOptions.Where(m=>m.TypeEx== temDeploy), dbProject.FeeTemplateManager.FactorOptionConfig, header);


            View.DataContext = this;
        }

        private void ChangeTemDeployMasterOption(object o = null)
        {
            // Only a ComboBoxEdit sender yields an ID, its EditValue as text; any other argument
            // passes null to UpdateOptionAndProjcet.
            string id = (o as ComboBoxEdit) is ComboBoxEdit ? (o as ComboBoxEdit).EditValue.ToString() : null;
            dbProject.FeeTemplateManager.UpdateOptionAndProjcet(id);
        }





    }
}
