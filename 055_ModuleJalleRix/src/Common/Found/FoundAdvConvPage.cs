/*
 * Builds an editor for the one FoundAdvConversion passed in at construction and writes the user's
 * choices back into it. CreateUI fills layoutControl1 with groups chosen by the conversion's
 * flags: a fee choice, a number spin with an interpolation list, one radio list per team, a
 * percent-rate note, a percent-base price grid and a borrowed-rate page. Each change of the number
 * runs NumberChange, which picks one or two sub-rates as IrminA and IrminB and sets their weights,
 * and then rebuilds the interpolation list. Team lists are stored by team name so that TeamItems
 * can later read each selection and prune the details that were not chosen. CreateUI must run
 * before G_InterpolationUI and TeamItems, because both use controls that it creates.
 */
using ZALRIZA.AppBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.LayoutControl;
using Unity.Interception.Utilities;
using ZALRIZA.AppBase.Common.Cache;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.DataView;
using ZALRIZA.AppBase.Common;
using Prism.Regions;
using AlriVik.Frame.Controls;
using AlriVik.Frame;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Frame.Common;
using Prism.Events;
using Prism.Commands;

namespace Module.JalleRix.Common.Found
{
    /// <summary>
    /// FoundAdvConvPage.xaml 的交互逻辑
    /// </summary>
    public partial class FoundAdvConvPage : UserControl
    {
        /// <summary>
        /// The conversion being edited. NumberChange and TeamItems change its state directly.
        /// </summary>
        FoundAdvConversion favc = null;
        /// <summary>
        /// Reads through to the shared ProjectBase instance on every access.
        /// </summary>
        public ZALRIZA.AppBase.DbCore.DbProject dbProject { get { return ProjectBase.Instance.DbProject; } }
        public FoundAdvConvPage(FoundAdvConversion FoundAdvConversion)
        {
            InitializeComponent();
            favc = FoundAdvConversion;
        }

        /// <summary>
        /// Radio list of each team, keyed by team name. GetListBoxEdit fills it and TeamItems reads
        /// it. Dictionary.Add throws on a repeated key, so each team name may be registered only
        /// once during the page's lifetime.
        /// </summary>
        private Dictionary<string, DevExpress.Xpf.Editors.ListBoxEdit> listControlDic { get; set; } = new Dictionary<string, ListBoxEdit>();

        /// <summary>
        /// Created only when the conversion has a number sort. G_InterpolationUI adds to it, so
        /// that method needs this group to exist first.
        /// </summary>
        LayoutGroup Interpolation;

        /// <summary>
        /// The rate-list item currently shown in Interpolation. It is kept so that
        /// G_InterpolationUI can remove the old item before adding a new one.
        /// </summary>
        LayoutItem Interpolation_Litem;

        public void CreateUI()
        {
            // The old content is cleared so that CreateUI can rebuild the page from the current
            // conversion state.
            layoutControl1.Children.Clear();

            LayoutGroup fee = new LayoutGroup() { Header = "取费", View = LayoutGroupView.GroupBox, Orientation = Orientation.Vertical };

            layoutControl1.Root.Children.Add(fee);

            LayoutItem li = new LayoutItem { Label = "取费" };
            // The combo starts at favc.FeeCode and shows fee names, while its values are DIC_Code
            // entries.
            li.Content = new ComboBoxEdit { ItemsSource = favc.Fees, DisplayMember = "Name", ValueMember = "DIC_Code", EditValue = favc.FeeCode };
            fee.Children.Add(li);

            if (favc.HaveNumberSort)
            {

                Interpolation = new LayoutGroup() { Header = favc.NumberSort + "内插", View = LayoutGroupView.GroupBox, Orientation = Orientation.Vertical };
                layoutControl1.Root.Children.Add(Interpolation);

                // The spin starts at the base rate's number and cannot go below zero.
                SpinEdit n = new SpinEdit { EditValue = favc.UTD.Number,MinValue=0, Increment = DecimalExtensions.MathRound(favc.UTD.Number.ToString()) };

                n.EditValueChanged += (s, e) =>
                {
                    // The cast needs the boxed value to be a decimal, which is the type the spin
                    // was given as its starting value.
                    NumberChange((decimal)e.NewValue);
                    G_InterpolationUI();
                };

                LayoutItem n_li = new LayoutItem { Label = favc.UTD.NumberSort, Content = n };

                Interpolation.Children.Add(n_li);

                // The weights are computed once for the starting number so that the list shows a
                // valid split before any edit.
                NumberChange(favc.UTD.Number);

                G_InterpolationUI();
            }

            if (favc.HaveTeam)
            {
                G_TeamUI();
            }
            if (favc.IsPercentSign)
            {
                var team_ration = favc.UChrose;
                var team_ration_ration = team_ration.Ration;
                LayoutGroup g = new LayoutGroup() { Header = $"实物量定额:{team_ration_ration.Name}-{team_ration_ration.Unit}", View = LayoutGroupView.GroupBox, Orientation = Orientation.Vertical };

                LayoutItem memo = new LayoutItem
                {
                    Label = "提示",
                    LabelVerticalAlignment = VerticalAlignment.Center,
                    Content = new TextBlock { Text = "1)实物量定额需要使用在安装工程中;\r\n2)定额明细的单价取自清单的设备费;\r\n3)取费应该为[机电、金属结构设备安装工程],如不是请调整", TextWrapping = TextWrapping.Wrap},
                };
                g.Children.Add(memo);

                layoutControl1.Root.Children.Add(g);
            }
            if (favc.Is系统Sign && favc.IsItmesHasPercentSign)
            {
                // Only details whose unit is "%" count as percent bases. Their UDetailCodes pick
                // the price rows shown below. The query is lazy, so every run of the filter
                // enumerates UChrose.Details again.
                var team_detal = favc.UChrose.Details.Where(m =>!string.IsNullOrEmpty(m.Unit)&& m.Unit == "%").Select(f => f);
                var chroes_fqt_codes = team_detal.Select(m1 => m1.UDetailCode);
                if (favc.Is系统Sign)
                {
                    // Each matching cached base price whose JiShu is not already "1" is set to "1"
                    // before the grid is built.
                    DbCache.Instance.Items<RcjBasePrice>(m => chroes_fqt_codes.Contains(m.ID) && m.JiShu != "1").ForEach(m => { m.JiShu = "1"; });
                }
                var view = VmUnity.Instance.NewRcjBasePriceFrame;
                // Each grid row is a RollbackItem that wraps an RcjBasePrice. Null rows, rows that
                // wrap another type and rows whose ID is not a percent-base code are hidden.
                view.DataSource.Filter = m =>
                {
                    if (m != null)
                    {
                        var detail = ((RollbackItem)m).Value as RcjBasePrice;
                        return detail != null ? chroes_fqt_codes.Contains(detail.ID) : false;
                    }
                    return false;
                };
                view.ToolBar.Bar.Visibility = System.Windows.Visibility.Collapsed;
                view.GridControl.Columns["Price"].Visible = false;
                view.GridControl.Columns["Ratio"].Visible = false;
                view.GridControl.Columns["Memo"].Visible = false;
                view.GridControl.View.Header = $"百分比取费基数:";
                layoutControl1.Root.Children.Add(view.Content);
            }
            if (favc.BorrowFound)
            {
                // BorrowFoundVm creates its view model on first use, so the page is built only
                // when borrowing applies.
                layoutControl1.Root.Children.Add(BorrowFoundVm.Page);
            }
        }

        public void NumberChange(decimal number)
        {
            decimal Number = number;

            // Both rates are cleared first, so a branch that sets only IrminA leaves IrminB null
            // and no result from an earlier number survives.
            favc.IrminA = favc.IrminB = null;

            if (favc.UTD.NumberSort.Contains("增运"))
            {
                // At or below the base number only the base rate applies. Above it, IrminB carries
                // the excess: with a base of 200 and a number of 350, its weight is 150 × 0.01 =
                // 1.5. With a base of 50 and a number of 80, it is 30 / 50 = 0.6. A base of zero
                // divides by 1 instead.
                if (favc.UTD.Number >= Number)
                {
                    favc.IrminA = FoundAdvConversionDataFactor.Factor(favc.UTD, favc.AdvArgs);
                }
                else
                {
                    favc.IrminA = FoundAdvConversionDataFactor.Factor(favc.UTD, favc.AdvArgs);

                    favc.IrminB = FoundAdvConversionDataFactor.Factor(favc.UTD, favc.AdvArgs);

                    if (favc.UTD.Number >= 100)
                    {
                        favc.IrminB.Ration.Number = (Number - favc.UTD.Number) * 0.01m;
                    }
                    else
                    {
                        favc.IrminB.Ration.Number = (Number - favc.UTD.Number) / (favc.UTD.Number == 0 ? 1 : favc.UTD.Number);
                    }
                }
            }
            else
            {
                // The siblings are the rates under the same parent that have the same number sort,
                // plus that parent's "增运" rates, ordered by number. The later calls to Max, Min
                // and First throw if this list is empty.
                var unionrs = favc.AdvArgs.OneParentChilds.Where(m => (m.PID == favc.UTD.PID && m.NumberSort.Equals(favc.UTD.NumberSort)) || (m.PID == favc.UTD.PID && m.NumberSort.Equals("增运"))).OrderBy(m => m.Number).ToList();

                #region 判断数量变化后与子定额的数量差异

                if (unionrs.Exists(m => m.Number == Number))
                {
                    favc.IrminA = FoundAdvConversionDataFactor.Factor(unionrs.Where(m => m.Number == Number).First(), favc.AdvArgs);

                }
                else if (Number < unionrs.Max(m => m.Number))
                {
                    if (Number > unionrs.Min(m => m.Number))
                    {
                        // The nearest rates below and above the number are interpolated on their
                        // OriginRation numbers. With rates at 10 and 20 and a number of 14, IrminB
                        // gets (14 − 10) / (20 − 10) = 0.4 and IrminA gets 0.6.
                        favc.IrminA = FoundAdvConversionDataFactor.Factor(unionrs.Where(m => m.Number < Number).LastOrDefault(), favc.AdvArgs);

                        favc.IrminB = FoundAdvConversionDataFactor.Factor(unionrs.Where(m => m.Number > Number).FirstOrDefault(), favc.AdvArgs);

                        var irminBIrminA_Subtract = favc.IrminB.OriginRation.Number - favc.IrminA.OriginRation.Number;
                        var irminBIrminA_Subtract2 = Number - favc.IrminA.OriginRation.Number;

                        decimal a_number1 = irminBIrminA_Subtract2 / irminBIrminA_Subtract;
                        decimal a_number2 = 1 - irminBIrminA_Subtract2 / irminBIrminA_Subtract;

                        favc.IrminA.Ration.Number = a_number2;
                        favc.IrminB.Ration.Number = a_number1;

                    }
                    else
                    {
                        // Numbers at or below the smallest sibling use that sibling alone, with no
                        // scaling.
                        favc.IrminA = FoundAdvConversionDataFactor.Factor(unionrs.First(), favc.AdvArgs);
                    }
                }
                else if (Number > unionrs.Max(m => m.Number) && (unionrs.Exists(m => m.NumberSort == "增运") || unionrs.Exists(m => m.Number < unionrs.Max(n => n.Number))))
                {
                    if (unionrs.Exists(m => m.NumberSort == "增运"))
                    {
                        favc.IrminA = FoundAdvConversionDataFactor.Factor(unionrs.Where(m => m.NumberSort != "增运").Last(), favc.AdvArgs);

                        favc.IrminB = FoundAdvConversionDataFactor.Factor(unionrs.Where(m => m.NumberSort == "增运").First(), favc.AdvArgs);
                    }
                    else
                    {
                        favc.IrminB = FoundAdvConversionDataFactor.Factor(unionrs.Last(), favc.AdvArgs);
                        // Without an increment item, IrminB is the last sub-rate and IrminA is the
                        // one just below it. This branch is entered only when such a lower
                        // sub-rate exists.
                        favc.IrminA = FoundAdvConversionDataFactor.Factor(unionrs.Where(m => m.Number < favc.IrminB.OriginRation.Number).LastOrDefault(), favc.AdvArgs);
                    }

                    // Above the range the lower rate is taken in full and IrminB covers the rest
                    // in units of its own number. With IrminA at 20, IrminB at 5 and a number of
                    // 35, IrminB's weight is (35 − 20) / 5 = 3.
                    decimal a_number1 = 1;
                    decimal a_number2 = (Number - favc.IrminA.OriginRation.Number) / favc.IrminB.OriginRation.Number;
                    favc.IrminA.Ration.Number = a_number1;
                    favc.IrminB.Ration.Number = a_number2;

                }
                else
                {
                    // This branch is reached when Number equals the maximum, which the
                    // exact-match test has already handled, or when Number exceeds the only
                    // regular sub-rate with no increment sibling, which is then used unscaled.
                    favc.IrminA = FoundAdvConversionDataFactor.Factor(unionrs.First(), favc.AdvArgs);
                }



                #endregion
            }

        }
        public void G_TeamUI()
        {
            // The team lists come from favc.UChrose.Teams. TeamItems looks them up by the team
            // names in ConversionDatas, so those names must match the keys used here.
            var Teams = favc.UChrose.Teams.Select(f => new { ConversionData = favc.UChrose, TeamName = f.Key, TeamDetails = f.Value });
            string header = $"多选一:" + string.Join(" ", favc.UChrose.Teams.Select(m => m.Key));
            LayoutGroup lg = new LayoutGroup { Header = header, View = LayoutGroupView.GroupBox, Orientation = Orientation.Vertical };

            Teams.Select(m =>
            {
                LayoutItem li = new LayoutItem
                {
                    Label = "多选一",
                    LabelVerticalAlignment = VerticalAlignment.Center,
                    Content = GetListBoxEdit(m.TeamName, m.TeamDetails.OrderBy(g=>g.Amount).Select(n=> { 
                                                                                        // Each shown item is a new detail object whose Name
                                                                                        // joins the name, the amount and the note, or "无"
                                                                                        // when there is no note. It copies ID and
                                                                                        // UDetailCode, which TeamItems uses to match the
                                                                                        // choice back to the real details.
                                                                                        return new UFoundationTreeRationDetail () {
                        ID = n.ID,
                        Amount=n.Amount,
                        Name = string.Join("  ", n.Name, $"用量: {n.Amount.ToString()}", $"说明: {(!string.IsNullOrEmpty(n.AuxiInfo) ? n.AuxiInfo : "无")}"),
                        DetailCode = n.DetailCode,
                        UDetailCode = n.UDetailCode,
                        FoundationID = n.FoundationID,
                        GljType = n.GljType,
                        RationCode = n.RationCode,
                    };}))
                };
                return li;
            }).ToList().ForEach(m => {
                lg.Children.Add(m);
            });
            layoutControl1.Root.Children.Add(lg);
        }

        public void G_InterpolationUI()
        {
            ListBoxEdit LBE = new ListBoxEdit();
            // One line per conversion data, showing the ration name and its current weight.
            LBE.Items.AddRange(favc.ConversionDatas.Select(m => $"{m.Ration.Name} 用量[{m.Ration.Number.ToString()}]").ToArray());
            Interpolation.Children.Remove(Interpolation_Litem);
            Interpolation_Litem = new LayoutItem
            {
                Label = "定额",
                LabelVerticalAlignment = VerticalAlignment.Center,
                Content = LBE
            };
            Interpolation.Children.Add(Interpolation_Litem);
        }

        public ListBoxEdit GetListBoxEdit(string TeamName, IEnumerable<UFoundationTreeRationDetail> TeamDetails)
        {
            // The list starts with its first item selected, so every team has a choice even if the
            // user changes nothing. The items were sorted by amount in G_TeamUI, so the smallest
            // amount comes first.
            ListBoxEdit LBE = new ListBoxEdit() { StyleSettings = new RadioListBoxEditStyleSettings(), ItemsSource = TeamDetails, DisplayMember = "Name", ValueMember = "ID",SelectedIndex=0};
            listControlDic.Add(TeamName, LBE);
            return LBE;
        }

        public void TeamItems()
        {
                foreach (var tm in favc.ConversionDatas.SelectMany(f => f.Teams, (f, b) => new { ConversionData = f, TeamName = b.Key, TeamDetails = b.Value }))
                {
                    var select = (UFoundationTreeRationDetail)listControlDic[tm.TeamName].SelectedItem;
                    // If two or more team members share the chosen UDetailCode, that code cannot
                    // single out the choice, so the other members are removed by ID. Otherwise
                    // every team detail with a different UDetailCode is dropped.
                    if (tm.TeamDetails.Count(m => m.UDetailCode == select.UDetailCode) >= 2)
                    {
                        int arg = tm.ConversionData.Details.Count;

                        // The detail objects to remove are taken from UChrose.Details and removed
                        // from this conversion data's list. Only items the list actually holds
                        // come out, and the count check below shows whether any did.
                        favc.UChrose.Details.Where(m => m.Team.Equals(tm.TeamName) && m.ID != select.ID).ToList().ForEach(m => tm.ConversionData.Details.Remove(m));

                        // An unchanged detail count means nothing was removed, and the user is
                        // shown an error.
                        if (arg == tm.ConversionData.Details.Count)
                        {
                            Messagebox.MessageShow(favc.UChrose.Ration.UCode + favc.UChrose.Ration.Name + favc.UChrose.Ration.RationCode + "定额数据多选一失败，请反馈给软件维护人员，我们会及时处理", MessageBoxImage.Error);
                        }
                    }
                    else
                    {
                        int arg = tm.ConversionData.Details.Count;

                        var delete = tm.ConversionData.Details.Where(m => m.Team.Equals(tm.TeamName) && m.UDetailCode != select.UDetailCode).Select(m => m.UDetailCode).ToArray();

                        // A new filtered list replaces Details. It keeps every detail outside this
                        // team, plus the team details that have the chosen UDetailCode.
                        tm.ConversionData.Details = tm.ConversionData.Details.Where(m => !delete.Contains(m.UDetailCode)).ToList();
                        if (arg == tm.ConversionData.Details.Count)
                        {
                            Messagebox.MessageShow(favc.UChrose.Ration.UCode + favc.UChrose.Ration.Name + favc.UChrose.Ration.RationCode + "定额数据多选一失败，请反馈给软件维护人员，我们会及时处理", MessageBoxImage.Error);
                        }
                    }
                }
        }
        FoundBorrowGridViewModel _page = null;
        /// <summary>
        /// The borrowed-rate view model is created from favc on first access and reused after that,
        /// so CreateUI and RecordBorrowFoundMap work on the same instance.
        /// </summary>
        FoundBorrowGridViewModel BorrowFoundVm { get { return _page ?? (_page = FoundBorrowGridViewModel.New(favc)); } }

        public void RecordBorrowFoundMap()
        {
            // Nothing is recorded unless the conversion borrows. Record runs before UseRDMap.
            if (favc.BorrowFound)
            {
                BorrowFoundVm.Record();
                BorrowFoundVm.UseRDMap();
            }
        }
    }
}
