/*
 * Field attribute for report configuration, allowed once per property or class and inherited by
 * subclasses. It carries a display name plus a description, a group and a manager flag.
 */
using System;
using AlriVik.Common.Attribute;

namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// 自定义属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class ReportConfigurationAttribute : FieldAttribute
    {
        private readonly String _expression;
        private readonly string key;
        /// <summary>
        /// Passes the name to the base DisplayName and puts the item in the default group 未分组 until
        /// Category is set.
        /// </summary>
        public ReportConfigurationAttribute(string DisplayName)
        {
            base.DisplayName = DisplayName;
            this.Category = "未分组";
        }

        /// <summary>
        /// 描述
        /// </summary>
        public String Description { get; set; }

        /// <summary>
        /// 分组名称
        /// </summary>
        public String Category { get; set; }

        public bool IsBrowsable { get; }

        public bool IsManager { get; set; }

        public String Expression
        {
            get {
                return _expression;
            }
        }
    }

  
}
