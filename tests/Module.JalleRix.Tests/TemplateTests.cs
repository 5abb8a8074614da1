using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;
using AlriVik.Common.Attribute;
using Xunit;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Common.Calculate;
using ZALRIZA.AppBase.Common.DB.FoundCustom;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model;
using ZALRIZA.AppBase.Model.FactorSetting;
using ZALRIZA.AppBase.Model.FoundAdv;
using ZALRIZA.AppBase.Model.WandH;

namespace Module.JalleRix.Tests
{
    /// <summary>
    /// The templates the screens read through XmlUtil.Deserialize (XamlReader) from the modules' resources: the edit templates
    /// (EditPanel.ToDataLayout: a DataLayoutControl whose items name fields of the screen's model) and the grid templates
    /// (CreateGridExtension.CreateGrid: a grid control whose columns CreateGrid joins with the row type's fields).
    /// </summary>
    public class TemplateTests
    {
        static readonly XNamespace Layout = "http://schemas.devexpress.com/winfx/2008/xaml/layoutcontrol";
        static readonly XNamespace Editors = "http://schemas.devexpress.com/winfx/2008/xaml/editors";
        static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly XNamespace EditForm = "clr-namespace:AlriVik.Frame.EditForm;assembly=AlriVik.Frame";
        static readonly XNamespace GridNs = "http://schemas.devexpress.com/winfx/2008/xaml/grid";
        static readonly XNamespace FrameControls = "clr-namespace:AlriVik.Frame.Controls;assembly=AlriVik.Frame";

        /// <summary>The resource a pack URI names in the assembly it names, as the program reads it; a path without "/" is a file beside the program.</summary>
        static XElement Read(string path)
        {
            if (!path.Contains("/"))
            {
                // on Windows the file system ignores case; here the file has the case the code gives the name
                var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.Replace('\\', '/'));
                Assert.True(File.Exists(file), file + " is not beside the program");
                return XElement.Load(file);
            }
            var name = path.Substring("pack://application:,,,/".Length, path.IndexOf(";component/") - "pack://application:,,,/".Length);
            var key = path.Substring(path.IndexOf(";component/") + ";component/".Length).Replace('\\', '/').ToLowerInvariant();
            var assembly = new[] { typeof(Module.JalleRix.Model.AutoMapperProfile).Assembly, typeof(Module.ReportXlsx.Common.ResData).Assembly, typeof(InvDetail).Assembly }
                .Single(a => a.GetName().Name == name);
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream(name + ".g.resources")))
            {
                var entry = reader.Cast<DictionaryEntry>().SingleOrDefault(e => (string)e.Key == key);
                Assert.True(entry.Value != null, key + " is not in " + name);
                return XElement.Load((Stream)entry.Value);
            }
        }

        static XElement Template(string packUri)
        {
            var root = Read(packUri);
            Assert.Equal(Layout + "DataLayoutControl", root.Name);
            return root;
        }

        static string[] Fields(XElement template, Type model)
        {
            var fields = template.Descendants(EditForm + "EditLayoutItem").Select(e => (string)e.Attribute("FieldName")).Where(f => f != null).ToArray();
            Assert.Empty(fields.Except(model.GetFieldInfo().Select(f => f.FieldName)));
            return fields;
        }

        [Fact]
        public void EachScreenFindsTheFieldsItLooksUpInItsTemplate()
        {
            // the new-project dialog: the foundation database of the new project, and its name
            Assert.Contains(nameof(ProjectConfig.FoundationDBName), Fields(Template(AppDir.ResourceMVUriTemplate + "Options\\Create.option.edit.xaml"), typeof(ProjectConfig)));
            Assert.Contains(nameof(ProjectInfo.ProjectName), Fields(Template(AppDir.ResourceMVUriTemplate + "ProInfo/Create.proInfo.edit.xaml"), typeof(ProjectInfo)));

            // the project information page: editable fields, 编制说明 left to its rich edit
            var info = Fields(Template(AppDir.ResourceMVUriTemplate + "ProInfo/Proinfo.Main.xaml"), typeof(ProjectInfo));
            Assert.Contains(nameof(ProjectInfo.ProjectName), info);
            Assert.DoesNotContain(nameof(ProjectInfo.BianZhiShuoMing), info);
            Assert.All(info, f => Assert.True(typeof(ProjectInfo).GetProperty(f).CanWrite));

            // the project settings (ProjectConfig's own edit template): btn_alldigit in a labelled row (its content is the template's,
            // so ToDataLayout gives it no label), and the decimal places it sets
            var attribute = typeof(ProjectConfig).GetCustomAttribute<TemplateAttribute>();
            var settings = Template(attribute.PathRoot + attribute.Edit);
            var allDigit = Assert.Single(settings.Descendants(EditForm + "EditLayoutItem").Elements(Editors + "ButtonEdit"), b => (string)b.Attribute(Xaml + "Name") == "btn_alldigit").Parent;
            Assert.False(string.IsNullOrEmpty((string)allDigit.Attribute("Label")));
            Assert.Equal(typeof(ProjectConfig).GetProperties().Where(p => p.Name.StartsWith("Digit") && p.PropertyType == typeof(int)).Select(p => p.Name).OrderBy(n => n),
                Fields(settings, typeof(ProjectConfig)).OrderBy(n => n));

            // the bill group dialogs (InvDetail's edit template): the kind's list is filled, Name and Memo stay editable on the root group
            var group = typeof(InvDetail).GetCustomAttribute<TemplateAttribute>();
            Assert.Empty(new[] { nameof(InvDetail.InvType), nameof(InvDetail.Name), nameof(InvDetail.Memo) }.Except(Fields(Template(group.PathRoot + group.Edit), typeof(InvDetail))));

            // the project settings shown on the bill, material and machine pages, and the report trees' properties dialog
            Assert.NotEmpty(Fields(Template(AppDir.ResourceMVUriTemplate + "Options/InvDetail.option.edit.xaml"), typeof(ProjectConfig)));
            Assert.Contains(nameof(ProjectConfig.MaterialMasterCalculateFormula), Fields(Template(AppDir.ResourceMVUriTemplate + @"Options\Material.option.edit.xaml"), typeof(ProjectConfig)));
            Assert.NotEmpty(Fields(Template(AppDir.ResourceMVUriTemplate + "Options/Machine.option.edit.xaml"), typeof(ProjectConfig)));
            Assert.Contains(nameof(ReportBody.Name), Fields(Template("pack://application:,,,/Module.ReportXlsx;component/Resource/Template/reportBody.edit.xaml"), typeof(ReportBody)));
        }

        /// <summary>
        /// Row type; the control its frame reads (Tree: a grid with a TreeViewEx, which the tree frames set up; Grid: one with a
        /// TableViewEx); the columns the frame's code looks up, with the editor it casts where the template gives it; and the path
        /// when the code names one (else the type's [Template], as ModelTemplate resolves it).
        /// </summary>
        static object[] G<T>(string control, string lookedUp = "", string path = null) => new object[] { typeof(T), control, lookedUp, path };

        public static IEnumerable<object[]> GridTemplates => new[]
        {
            G<FAssortConvert>("Grid"), G<FACTemplate>("Grid"), G<FeeTemDeploy>("Tree"), G<FeeTemArgs>("Grid"), G<DIC>("Grid"), G<FacFee>("Grid"),
            G<FacFeeItem>("Tree", "FreeBase:ComboBoxEditSettings"), G<FacFeeTemplateMid>("Grid"), G<FRcjMaterialMasterFormual>("Tree"), G<FDfsParameter>("Grid"),
            G<ManualAre>("Grid"), G<RcjMaterialLimitPrice>("Grid"), G<RcjMaterialPrice>("Grid"),
            G<SemiUnivalent>("Grid"), G<SemFound>("Grid"), G<SemFoundItem>("Grid", "Name"), G<UFoundationTreeUnionRation>("Tree"),
            G<Fee>("Grid", "Type"), G<FeeItem>("Tree", "Formula FreeBase:ComboBoxEditSettings"), G<FeeFormula>("Tree", "FreeBase:ComboBoxEditSettings"),
            G<RcjMaterial>("Grid", "Price"), G<RcjMachine>("Grid"), G<RcjMachineDetail>("Grid"), G<RcjManual>("Grid"), G<RcjManualFormula>("Grid"),
            G<RcjDayWork>("Grid"), G<RcjBasePrice>("Grid", "Price Ratio Memo"), G<RcjMaterialMasterFormual>("Tree"), G<RcjMaterialTransport>("Grid"),
            G<InvDetail>("Tree", "DrivePrice DriveTotal FixturePrice FixtureTotal"), G<InvFound>("Grid"), G<InvFoundItem>("Grid", "Name"),
            G<InvDetail>("Tree", path: AppDir.ResourceMVUriTemplate + "Inventory/InvDetailGroup.grid.xaml"),
            G<ProjAssort>("Grid"), G<ProjAssortDetail>("Grid", "Name"), G<AssortConvert>("Grid"), G<DfsMachine>("Grid"), G<DfsStation>("Grid"),
            G<FCFoundationTree>("Tree"), G<FCFoundation>("Grid"), G<FCFoundationDetail>("Grid"),
            G<ReportBody>("Tree"), G<FReportBody>("Tree"), G<FReportTemplate>("Grid"), G<ReportGroup>("Grid"),
            G<ReportLinkSheet>("Grid"), G<ZALRIZA.AppBase.Model.Report.FieldEnity>("Tree"),
            new object[] { typeof(FrameMsg), "{clr-namespace:ZALRIZA.AppBase.FrameCore.Controls;assembly=ZALRIZA.AppBase}Grid", "", "pack://application:,,,/ZALRIZA.AppBase;component/FrameCore/OperateMsg/OperateMsg.grid.xaml" },
        };

        [Theory]
        [MemberData(nameof(GridTemplates))]
        public void EachGridTemplateIsWhereItsFrameReadsItWithAColumnForFieldsOfItsRows(Type row, string control, string lookedUp, string path)
        {
            if (path == null)
            {
                var attribute = row.GetCustomAttribute<TemplateAttribute>();
                // ModelTemplate: a pack URI root followed by the grid's name; a file-system root (beside the program, joined as
                // Windows joins paths) with the names of the comma list lower-cased and unbracketed, the one holding "grid" taken
                path = attribute.IsUri ? attribute.PathRoot + attribute.Grid
                    : attribute.PathRoot + "\\" + attribute.Template.Split(',').Select(n => n.ToLower().Replace("[", "").Replace("]", "")).First(n => n.Contains("grid")) + ".xaml";
            }
            var grid = Read(path);
            Assert.Equal(control.StartsWith("{") ? XName.Get(control) : FrameControls + control, grid.Name);

            var columns = grid.Elements(grid.Name + ".Columns").Elements(GridNs + "GridColumn").ToDictionary(c => (string)c.Attribute("FieldName"));
            Assert.NotEmpty(columns);
            Assert.Empty(columns.Keys.Except(row.GetFieldInfo().Select(f => f.FieldName)));
            foreach (var look in lookedUp.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split(':')))
            {
                Assert.True(columns.ContainsKey(look[0]), look[0] + " is not a column");
                if (look.Length > 1)
                    Assert.Equal(Editors + look[1], columns[look[0]].Elements(GridNs + "GridColumn.EditSettings").Elements().Single().Name);
            }
        }
    }
}
