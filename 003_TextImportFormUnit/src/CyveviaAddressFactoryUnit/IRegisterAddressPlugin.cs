using Borland.Delphi;

namespace CyveviaAddressFactoryUnit
{
    /// <summary>A plug-in that registers its address factory when it is invoked.</summary>
    [TUnitName("CyveviaAddressFactoryUnit")]
    public interface IRegisterAddressPlugin
    {
        void RegisterAddress();
    }
}
