/*
 * Names three countries as byte-sized enum values 0, 1 and 2; a stored or compared value outside
 * that range matches none of the named members.
 */
namespace PrilaRio
{
    using PrilaRio;
    using PrilaRio.Units;
    using VelvoZo.Units;
    using DorviLio.Units;
    using Borland.Delphi;
    using Borland.Vcl.Units;
    using DelfAttributesUnit;
    using DelfConstantUnit;
    using CyveviaSystemUtils.Units;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using XmlObject;

    [TUnitName("PrilaRio")]
    public enum TZalviNorCountry : byte
    {
        akcNorway = 0,
        akcSweden = 1,
        akcDenmark = 2
    }
}
