/*
 * Attaches XAML template locations to a model class and resolves them into full paths or resource
 * URIs for a grid, an edit and an excel view. ToTemplateAttribute reads the attribute from the
 * type, records the type on it and turns PathRoot into an absolute location. It then sets Grid,
 * Edit and Excel to the file found, or to null when nothing exists there. Names come either from
 * values set on the attribute, defaulting to the lowercased type name plus a suffix, or from the
 * comma list given to the obsolete constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using AlriVik.Infrastucture.Common;

namespace AlriVik.Common.Attribute
{
    [AttributeUsage(AttributeTargets.Class, Inherited = false, AllowMultiple = false)]
    public class TemplateAttribute : System.Attribute
    {
        public string Template => _templateName;
        string grid;
        public string Grid
        {
            get => grid; set
            {
                grid = value;
            }
        }

        string edit;
        public string Edit { get => edit;  set => edit=value; }

        string excel;
        public string Excel { get => excel; set => excel=value; }

        private string _templateName;

        public Type ReferenceModel { get; set; }
        private readonly string pathRoot;

        public string PathRoot => pathRoot;

        /// <summary>
        /// The only constructor that sets Template. With it, ToTemplateAttribute parses the name
        /// list instead of using Grid and Edit.
        /// </summary>
        [Obsolete("使用TemplateAttribute( string pathRoot, string grid = grid, string edit = edit))")]
        public TemplateAttribute(string templateName, string pathRoot) {
             this.pathRoot = pathRoot;
            this._templateName = templateName;
        }

        public TemplateAttribute( string pathRoot,   string grid = null, string edit = null)
        {
            this.pathRoot = pathRoot;
            this.grid =  grid;
            this.edit = edit;
        }

        /// <summary>
        /// Template root and file name; editTemplate names the edit form and fullOptEditFile the
        /// full option edit form.
        /// </summary>
        public TemplateAttribute(string path, string name = null, string editTemplate = null, string fullOptEditFile = null, object authService = null)
        {
            this.pathRoot = path;
            this.grid = name;
            // The edit name falls back to fullOptEditFile when editTemplate is null.
            this.edit = editTemplate ?? fullOptEditFile;
        }

        /// <summary>
        /// Any slash marks the root as a resource URI; a null root counts as a file path.
        /// </summary>
        public bool IsUri => PathRoot?.Contains("/") ?? false;
    }

    public static class ModelTemplate
    {
        public static TemplateAttribute GetTemplate(this Type type)
        {
            return ToTemplateAttribute(type);
        }
        public static TemplateAttribute GetTemplate<T>()
        {
            return ToTemplateAttribute(typeof(T));
        }
        public static TemplateAttribute ToTemplateAttribute(Type type)
        {
            // Returns null when the type carries no TemplateAttribute. An attribute on a base
            // class is not seen, because the usage sets Inherited to false.
            var ta = type.GetCustomAttribute<TemplateAttribute>();
            if (ta == null)
            {
                return null;
            }
            // The attribute is changed in place: ReferenceModel, Grid, Edit and Excel are
            // overwritten with the resolved values.
            ta.ReferenceModel = type;
            var entryPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            string modelPath = Path.GetDirectoryName(type.Assembly.Location);
            string absolutepath = "";
            if (ta.IsUri)
            {
                absolutepath = ta.PathRoot;
            }
            else
            {
                // A file root is resolved against the entry assembly's folder; e.g. root
                // "Templates" gives the Templates subfolder beside the executable.
                absolutepath = Path.GetFullPath(Path.Combine(entryPath, ta.PathRoot));
            }
            if (string.IsNullOrEmpty(ta.Template))
            {
                // With no name set, type Customer gives "customer.grid.xaml". A name set on the
                // attribute is used as written, not lowercased.
                ta.Grid = tPath_Uri( ta, absolutepath, ta.Grid ?? string.Format("{0}.grid.xaml", type.Name).ToLower());
                ta.Edit = tPath_Uri(ta, absolutepath, ta.Edit ?? string.Format("{0}.edit.xaml", type.Name).ToLower());
                ta.Excel = tPath_Uri(ta, absolutepath, ta.Excel ?? string.Format("{0}.excel.xaml", type.Name).ToLower());
            }
            else
            {
                // Each comma-separated entry is lowercased, stripped of square brackets and has
                // "controller" replaced by the type name; e.g. "[Controller].Grid" on Customer
                // becomes "customer.grid".
                var tmpNames = ta.Template.Split(',').Select(str => str.ToLower().Replace("[", "").Replace("]", "").Replace("controller", type.Name.ToLower()).ToLower());
                ta.Grid = tPath(ta, absolutepath, tmpNames, "grid");
                ta.Edit = tPath(ta, absolutepath, tmpNames, "edit");
                ta.Excel = tPath(ta, absolutepath, tmpNames, "excel");
            }
            return ta;
        }
        /// <summary>
        /// 生成对应的路径
        /// </summary>
        /// <param name="ta">配置数据</param>
        /// <param name="absolutepath">绝地路径</param>
        /// <param name="tmpNames">生成的名称</param>
        /// <param name="defautl_name">默认取值</param>
        /// <returns></returns>
        static string tPath(TemplateAttribute ta, string absolutepath, IEnumerable<string> tmpNames, string defautl_name)
        {
            // Takes the first entry containing the kind, so "customer.grid" serves "grid". With no
            // match the name is null, and the file checked is just ".xaml" in the root.
            var defautlFileName = tmpNames.FirstOrDefault(m => m.Contains(defautl_name))?.Replace(".xaml", "");

            if (!File.Exists(Path.Combine(absolutepath, defautlFileName + ".xaml")))
            {
                return null;
            }
            return Path.Combine(absolutepath, defautlFileName + ".xaml");
        }


        /// <summary>
        /// 生成对应的路径
        /// </summary>
        /// <param name="ta">配置数据</param>
        /// <param name="absolutepath">绝地路径</param>
        /// <param name="defautl_name">默认取值</param>
        /// <returns></returns>
        static string tPath_Uri(TemplateAttribute ta, string absolutepath, string defautl_name)
        {
            // The URI form is checked as a resource; a file-system root is checked on disk.
            var tmDefaultName = defautl_name.Replace(".xaml", "");
            if (ta.IsUri)
            {
                // The root is prefixed with no separator, so a URI root must end with "/" for the
                // name to land inside it.
                var r_p = string.Format(absolutepath + "{0}.xaml", tmDefaultName);
                // Null is returned when the resource check fails.
                if (!ResourceHelper.ResourceExists(new Uri(r_p)) == true)
                {
                    return null;
                }
                return r_p;
            }
            if (!File.Exists(Path.Combine(absolutepath, tmDefaultName + ".xaml")))
            {
                return null;
            }
            return Path.Combine(absolutepath, tmDefaultName + ".xaml");
        }
    }
}
