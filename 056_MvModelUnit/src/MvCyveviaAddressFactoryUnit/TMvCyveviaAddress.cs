using Borland.Delphi;
using CyveviaAddressInterfaceUnit;

namespace MvCyveviaAddressFactoryUnit
{
    /// <summary>An address in a model manager's tree (MvModelUnit's address form, e.g. "/root/name").</summary>
    [TUnitName("MvCyveviaAddressFactoryUnit")]
    public class TMvCyveviaAddress : ICyveviaAddress
    {
        public string Address = "";

        public object GetAsObject()
        {
            return this;
        }

        public string GetFactoryId()
        {
            return TMvCyveviaAddressFactory.cFactoryId;
        }
    }
}
