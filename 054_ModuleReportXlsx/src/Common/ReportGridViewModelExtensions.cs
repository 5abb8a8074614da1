/*
 * Copies selected report rows into the local factor-setting store under a chosen template.
 * ShowPushLocalDialog shows an options panel, and its publish command turns each selected
 * ReportBody into a new FReportBody. It then grafts the copies onto a tree built from that
 * template's stored rows and writes the whole tree back. ThumbnailImage and EmptyExcel produce
 * default icon and workbook bytes.
 */
using System.IO;
using System.Linq;
using System.Windows;
using ZALRIZA.AppBase.DbCore;
using ZALRIZA.AppBase.Model.WandH;
using ZALRIZA.AppBase.Model;
using MahApps.Metro.IconPacks;
using System.Windows.Media;
using ZALRIZA.App.Resource.Images;
using ZALRIZA.AppBase.FrameCore;
using AlriVik.Resource;
using ZALRIZA.AppBase.Common;
using Module.ReportXlsx.Components.FacotrExplePage;
using AlriVik.Frame.Controls;
using AlriVik.Frame.EditForm;
using static AlriVik.Frame.EditForm.IDialog;
using SQLiteNetExtensions.Extensions;
using ZALRIZA.AppBase;

namespace Module.ReportXlsx.Common
{
    public static class ReportGridViewModelExtensions
    {
        /// <summary>
        /// The copy gets a fresh ID but keeps the source PID, so the caller can still find each
        /// copy's original parent among the selected rows by ID.
        /// </summary>
        static ZALRIZA.AppBase.Model.FactorSetting.FReportBody ConvertRbody(string TemplateId, ZALRIZA.AppBase.Model.ReportBody m)
        {
            var node = new ZALRIZA.AppBase.Model.FactorSetting.FReportBody
            {
                ID = GenerateCode.GuidMumber,
                PID = m.PID,
                Doc = m.Doc,
                IsReport = m.IsReport,
                Level = m.Level,
                Name = m.Name,
                ODR = m.ODR,
                ODRInChilds = m.ODRInChilds,
                ProjectX = m.ProjectX,
                Properties = m.Properties,
                Thumbnail = m.Thumbnail,
                Template_ID = TemplateId,
                Remark = m.Remark,
            };
            return node;
        }

        public static void ShowPushLocalDialog(this GridViewModel<ReportBody> vm)
        {
            var content = new PushLocalOptions();
            var editFrom = new EditPanel(content) { Name = "发布到本地库" };
            editFrom.CreateRCmd("发布", res =>
            {
                var p = content.btn_Accept_Click();
                // If the options panel rejects its input or nothing is selected, nothing is
                // written and the dialog stays open.
                if (p && vm.SelectedItems.Count != 0)
                {
                    var selectNodes = vm.SelectedItems.Cast<ZALRIZA.AppBase.Model.ReportBody>().ToList();
                    if (selectNodes.Count == 0)
                    {
                        Messagebox.MessageShow("未选择任何数据", MessageBoxImage.Error);
                        return;
                    }
                    var rlist = selectNodes.Select(m =>
                    {
                        return ConvertRbody(content.TemplateId, m);
                    }).ToList();
                    // Only rows already stored for the chosen template form the tree. Parents are
                    // later matched by Name, because the copies carry new IDs.
                    var tree = new TreeNodeIIdPid<ZALRIZA.AppBase.Model.FactorSetting.FReportBody>(DbFactorSetting.Instance.FReportBodys.Where(m => m.Template_ID == content.TemplateId));
                    foreach (var item in rlist)
                    {
                        // The default parent is the root, or the node picked in the options panel.
                        var parent_node = content.ParentNodeId == null ? tree.Root : tree.TreeMap[content.ParentNodeId];
                        if (!item.IsReport)
                        {
                            // A non-report row whose Name already exists anywhere in the tree is
                            // skipped. Otherwise it goes under the tree node named like its
                            // original parent, falling back to the default parent.
                            if (tree.Root.FlattenNode().FirstOrDefault(m => m.Value.Name == item.Name) == null)
                            {
                                var item_parent_name = selectNodes.FirstOrDefault(m=>m.ID == item.PID)?.Name;
                                var pnode = tree.Root.FlattenNode().FirstOrDefault(mm => mm.Value.Name == item_parent_name);
                                if (!string.IsNullOrEmpty(item_parent_name)&&pnode!=null)
                                {
                                    tree.AddChild(pnode, item);
                                }
                                else              tree.AddChild(parent_node, item);
                            }
                        }
                        else
                        {
                            // Report rows are never skipped, and selection order matters. If
                            // folder A (ID 1) comes before report R (PID 1), A is added first and
                            // R then finds the node named A. If a node named A already existed, R
                            // joins that node.
                            if (selectNodes.Any(mm => mm.ID == item.PID))
                            {
                                var old_p = selectNodes.First(mm => mm.ID == item.PID);
                                parent_node = tree.Root.FlattenNode().FirstOrDefault(m => m.Value.Name == old_p.Name) ?? parent_node;
                            }
                            tree.AddChild(parent_node, item);
                        }
                    }
                    tree.ResetODR();

                    var s = tree.Root.FlattenValue();
                    // The flattened tree, with the template's existing rows included, is deleted
                    // and then inserted again. This rewrites those rows together with the new
                    // copies after the ODR reset.
                    DbFactorSetting.Instance.Conn.DeleteAll(s);
                    DbFactorSetting.Instance.Conn.InsertAll(s, true);
                    editFrom.Close();
                    Messagebox.MessageShow($"{rlist.Count}条数据发布到本地库", MessageBoxImage.Information);
                }
            });
            editFrom.CreateRCmd("关闭", res =>
            {
                res.Close();
            });
            editFrom.ToForm(400, 320).ShowDialog();
        }

        /// <summary>
        /// A non-report row gets a PNG of the file icon, and a report with no bytes gets a PNG of
        /// the report icon. A report that has bytes gets an empty array, since nothing is written
        /// to the stream.
        /// </summary>
        static byte[] ThumbnailImage(bool isReport, byte[] report)
        {
            using (MemoryStream xm = new MemoryStream())
            {
                if (!isReport)
                {
                    var img = (PackIconMaterialKind.File.ToBitmapSource(null) as DrawingImage).ToBitmapSource(null);
                    img.SavePng(xm);
                }
                else if (report == null || report.Length == 0)
                {
                    var rep = ZyIconKind.报表.ToBitmapSource();
                    rep.SavePng(xm);
                }
                return xm.ToArray();
            }
        }

        /// <summary>
        /// Builds an xlsx package with a single worksheet named sheet1 and returns its bytes.
        /// </summary>
        static byte[] EmptyExcel()
        {
            using (OfficeOpenXml.ExcelPackage excelManager = new OfficeOpenXml.ExcelPackage())
            {
                excelManager.Workbook.Worksheets.Add("sheet1");
                return excelManager.GetAsByteArray();
            }
        }
    }
}
