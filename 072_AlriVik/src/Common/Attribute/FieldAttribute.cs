/*
 * Attributes that describe how an entity property is shown. The base holds a field name, format,
 * caption and tooltip. FieldAttribute adds a binding path, control type, command, and visibility
 * and read-only flags.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Windows;

namespace AlriVik.Common.Attribute
{
    /// <summary>
    /// The debugger shows each instance as FieldName-DisplayName.
    /// </summary>
    [DebuggerDisplay("{FieldName}-{DisplayName}", Target = typeof(EntityFieldAttribute))]
    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public abstract class EntityFieldAttribute : System.Attribute
    {
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public string DisplayName { get; set; }
        public string ToolTip { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = true)]
    public class FieldAttribute : EntityFieldAttribute
    {
        public string BindingPath { get; set; }

        public FieldControlType FieldControlType { get; set; }

        public String Command { get; set; }

        /// <summary>
        /// IsVisible and IsReadOnly stay false unless the attribute usage sets them.
        /// </summary>
        public bool IsVisible { get; set; }

        public bool IsReadOnly { get; set; }
    }


}
