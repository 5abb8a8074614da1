/*
 * Describes one listener: who registered it, the token it reacts to, the delegate called with the
 * pushed data and an optional filter.
 */
using System;
using System.Diagnostics;

namespace ZALRIZA.AppBase.Notify
{
    /// <summary>
    /// 由控件调用,实现对数据变动的交互
    /// </summary>
    [DebuggerDisplay("{User}-{Token}")]
    public class UseNotify
    {
        public string User { get; set; }
        public string Token { get; set; }
        public object Action { get; set; }
        public Func<UseNotify,NotifyData , bool> Filter { get; set; }

        public override string ToString()
        {
            return string.Format("{0}-{1}", User,Token);
        }
    }
}
