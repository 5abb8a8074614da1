/*
 * Browses the online report templates: for a template id chosen on the toolbar, it fetches that
 * template's report bodies from a web service and shows them as cards sorted by `ODR`. The list
 * holds only summary fields; `GetSelectBody` then fetches the full record of the current card and
 * maps it to a `FactorSetting.FReportBody` for use elsewhere. Toolbar commands are attached in
 * `BinddingBar` once `CombinComplete` fires.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Prism.Commands;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;
using AlriVik.DataManager;
using AlriVik.Frame.Common;
using AlriVik.Frame.Controls;
using AlriVik.Frame.ViewModel;
using Unity;
using AlriVik.Infrastucture.Interface;
using AlriVik.Infrastucture.Utility;
using DevExpress.Mvvm.Native;
using System.Linq;
using ZALRIZA.AppBase.Model;

namespace Module.ReportXlsx.Components.ReportThumbnail
{
    public class OnlineTemplateViewModel : ZALRIZA.AppBase.FrameCore.PageViewModel
    {
        private FrameworkElement _View;

        /// <summary>
        /// Resolved from the container on every access rather than cached.
        /// </summary>
        AlriVik.DataManager.WebService<FReportTemplate> ws_tmp
        => Container.Resolve<AlriVik.DataManager.WebService<FReportTemplate>>();
        AlriVik.DataManager.WebService<FReportBody> ws_body
                        => Container.Resolve<AlriVik.DataManager.WebService<FReportBody>>();

        public OnlineTemplatePage Page => View as OnlineTemplatePage;
        public override FrameworkElement View
        {
            get
            {
                return _View ?? (_View = new OnlineTemplatePage());
            }
            set
            {
                _View = value;
            }
        }

        public DelegateCommand<string> SelectTemplateChanged { get; set; }

        OnlineTemplateToolBar Bar => this.ToolBar as OnlineTemplateToolBar;
        /// <summary>
        /// Each read returns a new, empty list.
        /// </summary>
        public List<MenuItem> CardLeftMenus
        {
            get
            {
                return new List<MenuItem>();
            }
        }

        public FrameworkElement CardBottomContent
        {
            get
            {
                var t_stackPanel = new StackPanel();

                return new TextBlock();
            }
        }

        public Card CardView { get; set; } = new Card();


        /// <summary>
        /// Decodes a base64 string into its bytes; input that is not valid base64 throws
        /// `FormatException`.
        /// </summary>
        Func<string, byte[]> FromBase64String = (thu) =>
        {
            using (System.IO.MemoryStream mstrem = new System.IO.MemoryStream(
            Convert.FromBase64String(thu)))
            {
                return mstrem.ToArray();
            }
        };

        public OnlineTemplateViewModel(IUnityContainer Container) : base(Container)
        {
            // Starting card size, which the zoom commands change in steps of 20.
            CardView.Size = 200;
            CombinComplete += (s, e) =>
            {
                BinddingBar();
            };

            CardView.DoInitialized = (o) =>
            {
                switch (o)
                {

                    case TextBlock lb when lb.Name == "lblFileName":
                        break;
                    case ContentControl cp when cp.Name == "CardBottomContent":
                        break;
                }
            };

        }

        public void BinddingBar()
        {
            ToolBar.Do<OnlineTemplateToolBar>(bar =>
            {

                bar.SelectTemplateChanged = new DelegateCommand<string>(s =>
                {
                    // The fetch runs inside a wait box attached to the page's parent.
                    Container.Resolve<IWaitBoxProvider>().ShowWaitBox(() =>
                    {
                        LoadSource(s);

                    }, Page.Parent);
                });

                bar.UseTemplate = new DelegateCommand(() =>
                {
                    // Does nothing if the card view has no double-click command.
                    this.CardView.CurrentDoubleClickCommand?.Execute(this);
                });
                bar.ZoomInCommand = new DelegateCommand(() =>
                {
                    // `ZoomInCommand` shrinks the cards (for example from 200 to 180) and
                    // `ZoomOutCommand` enlarges them.
                    CardView.Size -= 20;
                });
                bar.ZoomOutCommand = new DelegateCommand(() =>
                {
                    CardView.Size += 20;
                });

            });
        }

        public void LoadSource(string gid)
        {
            // Blocks until the `/templateBodys` call returns the bodies for `gid`.
            var t_data = ws_body.GetAsync<List<FReportBody>>("/templateBodys",
                new al<string>(gid))
                .WaitForResult();

            // Copies only summary fields; `Doc`, `Properties` and `ProjectX` are left out here and
            // loaded later by `GetSelectBody`.
            var t_selects = t_data.Select(m =>
                    new FReportBody()
                    {
                        ID = m.ID,
                        Code = m.Code,
                        PCode = m.PCode,
                        Name = m.Name,
                        IsReport = m.IsReport,
                        FReportTemplateID = m.FReportTemplateID,
                        Thumbnail = m.Thumbnail,
                        CreateUser = m.CreateUser,
                        CreateTime = m.CreateTime,
                        ODR = m.ODR
                    });

            DispatcherUtil.Invoke(() =>
            {
                // `Select` is deferred, so the projection and the `ODR` sort both run inside this
                // dispatcher call when `ToList` executes.
                CardView.ItemsSource = t_selects.OrderBy(m => m.ODR).ToList();
            });
        }


        public ZALRIZA.AppBase.Model.FactorSetting.FReportBody GetSelectBody()
        {
            // A card must be selected, since its `ID` is read without a null check.
            var t_view = CardView.CurrentItem as FReportBody;

            // The full record is fetched again by ID to get the template bytes and properties left
            // out of the list.
            var t_obj = ws_body.GetID<FReportBody>(t_view.ID).WaitForResult();


            if (t_obj.Code != null)
            {
                var template = new ZALRIZA.AppBase.Model.FactorSetting.FReportBody();

                // Field names change in the mapping: `Code` becomes `ID`, `PCode` becomes `PID`,
                // and `FReportTemplateID` becomes `Template_ID`.
                template.ID = t_obj.Code;
                template.PID = t_obj.PCode;
                template.Template_ID = t_obj.FReportTemplateID;
                template.Name = t_obj.Name;
                template.IsReport = t_obj.IsReport;
                template.ODR = t_obj.ODR;
                template.ProjectX = t_obj.ProjectX;
                template.Doc = t_obj.Doc;
                template.Properties = t_obj.Properties;
                template.Thumbnail = t_obj.Thumbnail;
                return template;
            }

            // A record without a `Code` gives `null` instead of a template.
            return null;
        }
    }
}
