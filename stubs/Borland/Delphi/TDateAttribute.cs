// Stand-in for Borland.Delphi's TDate attribute, which marks a TDateTime that holds a date only.
using System;

namespace Borland.Delphi
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class TDateAttribute : Attribute
    {
    }
}
