using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Delphi.System;
using AccountRowManagerTypes;
using AccountRowManager;
using AccountRowManager.RowAttributes;
using RowAttributeFactoryUnit;

namespace SruRowAttributeUnit
{
    /// <summary>
    /// Internal, so only code in this assembly can reach this constructor type.
    /// </summary>
    internal class TSruRowAttributeConstructor : IRowAttributeConstructor
    {}
}
