/*
 * Field attribute for report areas, allowed once per property or class and inherited by
 * subclasses; its constructor only sets the base DisplayName.
 */
using AlriVik.Common.Attribute;
using System;

namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// 报表区域配置
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class ReportFieldAttribute : FieldAttribute
    {
        private readonly String _expression;
        private readonly string key;
        public ReportFieldAttribute(string DisplayName)
        {
            base.DisplayName = DisplayName;
        }
    }
   
}
