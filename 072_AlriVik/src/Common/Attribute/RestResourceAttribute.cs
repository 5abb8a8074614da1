/*
 * Names the resource a class maps to. The value is fixed at construction, and a class takes at
 * most one, which subclasses do not inherit.
 */
using System;

namespace AlriVik.Common.Attribute
{
    /// <summary>
    /// 指定资源
    /// </summary>
    [AttributeUsage( AttributeTargets.Class,Inherited =false, AllowMultiple = false)]
    public sealed class RestResourceAttribute : System.Attribute
    {
        readonly string _resouce;
        public RestResourceAttribute(string resouce)
        {
            this._resouce = resouce;
        }
        public string Resouce
        {
            get { return _resouce; }
        }

    }
}
