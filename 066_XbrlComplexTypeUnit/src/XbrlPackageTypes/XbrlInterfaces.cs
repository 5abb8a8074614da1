using System;

namespace XbrlPackageTypes
{
    // Interfaces of the taxonomy objects; their members come in with the parts that call them.
    public interface IXbrlTaxonomy { }
    public interface IXbrlSchema { }
    public interface IXbrlElement { }
    public interface IXbrlComplexType { }
    public interface IXbrlArc { }
    public interface IXbrlArcRoleRef { }
    public interface IXbrlRoleRef { }
    public interface IXbrlRoleType { }
    public interface IXbrlLinkBase { }
    public interface IXbrlLinkbaseContent { }
    public interface IXbrlLinkbaseItem { }
    public interface IXbrlExportElementSetting { }
}
