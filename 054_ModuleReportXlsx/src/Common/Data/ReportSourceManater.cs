/*
 * Builds flat lists of report field entries, where each entry has an ID, the ID of its parent
 * (PID) and a Name that can be qualified by the parent's name. A parent is created first. Each
 * child then takes the parent's ID and is appended after it, so every group comes out as the
 * parent followed by its children. Fields can be made by hand or read from a model type's field
 * info.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Mvvm.Native;
using ZALRIZA.AppBase.Common;
using ZALRIZA.AppBase.Component.Excel;
using ZALRIZA.AppBase.FrameCore;
using ZALRIZA.AppBase.Model.Report;
using AlriVik.Common.Attribute;
using ZALRIZA.AppBase;
using FieldAttribute = AlriVik.Common.Attribute.FieldAttribute;

namespace Module.ReportXlsx.Common.Data
{
    public class ReportSourceManater
    {
        /// <summary>
        /// Returns the model type's group first, then the Envi group, then the fields already held
        /// by the entity, in that order.
        /// </summary>
        public IEnumerable<FieldEnity> SourceFieldList(EReport entity)
        {
            // The first AppentChild call wraps Envi and its child into a new list. Each later call
            // takes that list's first item as the parent. With parent-name joining on, a child's
            // Name becomes Envi.PageIndex, Envi.PageCount and so on. The entry passed without that
            // flag keeps its template text as its Name unchanged.
            var source = FieldEnityExtensions.Create("Envi", "页面及打印")
                .AppentChild("PageIndex", "页码", true)
                .AppentChild("PageIndex", "页码", true)
                .AppentChild("PageCount", "总页数", true)
                .AppentChild("第{Envi.PageIndex}页/共{Envi.PageCount}页", "第{页码}页/共{总页数}页")
                .AppentChild("PageHeader", "表头", true)
                .AppentChild("PageFooter", "表尾", true)
                .AppentChild("DetailHeader", "明细表头", true)
                .AppentChild("DetailFooter", "明细表尾", true)
                .AppentChild("DetailGroupHeader", "明细分组表头", true)
                .AppentChild("DetailGroupFooter", "明细分组表尾", true)
                .AppentChild("ComputerTime", "计算机当前时间", true);

            // The trailing Default is passed into the ignore list, not used as a name.
            var default_model =  FieldEnityExtensions.CreateModelFieldTree(typeof(ZALRIZA.AppBase.Model.WandH.ProjectInfo), "工程项目信息", true, "Default");

            return default_model.Concat(source).Concat(entity.FieldEnitys);
        }

        public static IEnumerable<FieldEnity> creat_by_modelProperties(
            Type model, string displayModelName, bool appentParentField = false)
        {
            return FieldEnityExtensions.CreateModelFieldTree(model, displayModelName, appentParentField);
        }

        public static FieldEnity new_customize_fieldName(string fieldName, string displayName, FieldEnity parent = null,
            bool appentParentField = false)
        {
            return FieldEnityExtensions.Create(fieldName, displayName, parent, appentParentField);
        }
    }

    public static class FieldEnityExtensions
    {
        public static ICollection<FieldEnity> AppentChild(this FieldEnity parent, string fieldName,
            string displayName, bool appentParentField = false, bool useCurlyBraces = false)
        {
            var child = Create(fieldName, displayName, parent, appentParentField, useCurlyBraces);

            return new List<FieldEnity> {parent, child};
        }

        /// <summary>
        /// The parent is always source.First(), so the collection must already start with its
        /// parent. An empty collection makes First throw. The child is added to the given
        /// collection in place, and that same instance is returned.
        /// </summary>
        public static ICollection<FieldEnity> AppentChild(this ICollection<FieldEnity> source, string fieldName,
            string displayName, bool appentParentField = false, bool useCurlyBraces = false)
        {
            var child = Create(fieldName, displayName, source.First(), appentParentField, useCurlyBraces);

            source.Add(child);

            return source;
        }

        /// <summary>
        /// Overwrites each child's PID in the given collection, then returns a new list with the
        /// parent at its head.
        /// </summary>
        public static ICollection<FieldEnity> AppentChilds(this FieldEnity parent, ICollection<FieldEnity> source)
        {
            source.ForEach(m => { m.PID = parent.ID; });


            return new List<FieldEnity> {parent}.Concat(source).ToList();
        }

        /// <summary>
        /// The group parent is named after the type and has no PID. Its children get the parent's
        /// ID both when created and again in AppentChilds.
        /// </summary>
        public static ICollection<FieldEnity> CreateModelFieldTree(this Type model, string displayModelName,
            bool appentParentField = false, params string[] ignore)
        {
            var parent = FieldEnityExtensions.Create(model.Name, displayModelName);

            var child = CreateModel(model, parent, appentParentField, ignore).ToList();

            return AppentChilds(parent, child);
        }

        /// <summary>
        /// Entries whose DisplayName is null or empty are dropped.
        /// </summary>
        public static ICollection<FieldEnity> CreateModel(this Type model, FieldEnity parent = null,
            bool appentParentField = false, params string[] ignore)
        {
            return ModelField.GetFieldInfo(model, null, ignore)
                .Where(m => !string.IsNullOrEmpty(m.DisplayName))
                .Select(p => Create(p.FieldName, p.DisplayName, parent, appentParentField))
                .ToList();
        }

        /// <summary>
        /// When appentParentField is true, a parent is required, since the Name is built from
        /// parent.Name.
        /// </summary>
        public static FieldEnity Create(string fieldName, string displayName, FieldEnity parent = null,
            bool appentParentField = false, bool useCurlyBraces = false)
        {
            // Example: parent Envi with fieldName PageCount and appentParentField set gives
            // Envi.PageCount. Adding useCurlyBraces gives {Envi.PageCount}. The parent's name
            // passes through RemoveCurlyBraces first.
            FieldEnity field = new FieldEnity
            {
                ID = GenerateCode.GuidMumber,
                PID = parent?.ID,
                Name = useCurlyBraces ? string.Format("{{{0}}}", appentParentField ? $"{parent.Name.RemoveCurlyBraces()}.{fieldName}" : $"{fieldName}") : string.Format("{0}", appentParentField ? $"{parent.Name.RemoveCurlyBraces()}.{fieldName}" : $"{fieldName}"),
                DisplayName = displayName,
            };

            return field;
        }
    }
}
