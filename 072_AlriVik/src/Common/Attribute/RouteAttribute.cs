/*
 * Marks a class with a web API route: a template, a controller name the route is limited to, and a
 * prefix for the controller path. A class takes only one, and subclasses do not inherit it.
 */
using System;

namespace AlriVik.Common.Attribute
{
    [AttributeUsage( AttributeTargets.Class, Inherited =false, AllowMultiple =false)]
    public sealed class RouteAttribute : System.Attribute
    {
        public RouteAttribute()
        {
            // The parameterless form leaves Template empty rather than null.
            this.Template = "";
        }
        public RouteAttribute(string template)
        {
            this.Template = template;
        }
        /// <summary>
        /// webapi Routes.MapHttpRoute的template属性
        /// </summary>
        public string Template { get; set; }
        /// <summary>
        /// 设定只会被映射的控制器，webapi默认只指定id关键特指控制器的寻找关键字比如：mall会映射mallControll
        /// </summary>
        public string Controller { get; set; }
        /// <summary>
        /// 用来确定前缀，影响当前控制器的路径
        /// </summary>
        public string RoutePrefix { get; set; }
        [Obsolete("弃用的")]
        public string Group { get; set; }
    }
}
