/*
 * Marker attribute for a property or class, carrying a Mapping string and an IsOption flag set as
 * named arguments.
 */
using System;

namespace ZALRIZA.AppBase.Model
{
    /// <summary>
    /// 用户选项是一个对象数组
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class UserOptionAttribute : System.Attribute
    {
        public UserOptionAttribute()
        { }

        public String Mapping { get; set; }
        public bool IsOption { get; set; }
    }
}
