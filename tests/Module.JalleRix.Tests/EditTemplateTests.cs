using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Xml.Linq;
using AlriVik.Common.Attribute;
using Xunit;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Model.WandH;

namespace Module.JalleRix.Tests
{
    /// <summary>
    /// The edit templates the screens read through XmlUtil.Deserialize from Module.JalleRix's resources (EditPanel.ToDataLayout):
    /// each is a DataLayoutControl whose items name fields of the screen's model, and holds the fields its screen looks up.
    /// </summary>
    public class EditTemplateTests
    {
        static readonly XNamespace Layout = "http://schemas.devexpress.com/winfx/2008/xaml/layoutcontrol";
        static readonly XNamespace Editors = "http://schemas.devexpress.com/winfx/2008/xaml/editors";
        static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly XNamespace EditForm = "clr-namespace:AlriVik.Frame.EditForm;assembly=AlriVik.Frame";

        /// <summary>The resource a pack URI names, as the program reads it.</summary>
        static XElement Template(string packUri)
        {
            var key = packUri.Substring("pack://application:,,,/Module.JalleRix;component/".Length).Replace('\\', '/').ToLowerInvariant();
            var assembly = typeof(Module.JalleRix.Model.AutoMapperProfile).Assembly;
            using (var reader = new ResourceReader(assembly.GetManifestResourceStream("Module.JalleRix.g.resources")))
            {
                var entry = reader.Cast<DictionaryEntry>().SingleOrDefault(e => (string)e.Key == key);
                Assert.True(entry.Value != null, key + " is not in Module.JalleRix");
                var root = XElement.Load((System.IO.Stream)entry.Value);
                Assert.Equal(Layout + "DataLayoutControl", root.Name);
                return root;
            }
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

            // the project settings (ProjectConfig's own edit template): btn_alldigit, and the decimal places it sets
            var attribute = typeof(ProjectConfig).GetCustomAttribute<TemplateAttribute>();
            var settings = Template(attribute.PathRoot + attribute.Edit);
            Assert.Single(settings.Descendants(EditForm + "EditLayoutItem").Elements(Editors + "ButtonEdit"), b => (string)b.Attribute(Xaml + "Name") == "btn_alldigit");
            Assert.Equal(typeof(ProjectConfig).GetProperties().Where(p => p.Name.StartsWith("Digit") && p.PropertyType == typeof(int)).Select(p => p.Name).OrderBy(n => n),
                Fields(settings, typeof(ProjectConfig)).OrderBy(n => n));
        }
    }
}
