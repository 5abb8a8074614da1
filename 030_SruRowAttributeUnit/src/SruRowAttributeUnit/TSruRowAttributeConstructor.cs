using System.Runtime.CompilerServices;
using Borland.Delphi;
using AccountRowManagerTypes;
using RowAttributeFactoryUnit;

namespace SruRowAttributeUnit
{
    /// <summary>
    /// Internal, so only code in this assembly can reach this constructor type.
    /// </summary>
    internal partial class TSruRowAttributeConstructor : IRowAttributeConstructor
    {}
}
