using Borland.Delphi;
using CyveviaAddressInterfaceUnit;

namespace AddressFrameInterfaceUnit
{
    /// <summary>
    /// A frame that shows one address of its kind for editing: Init fills it from an address,
    /// Address gives a new address made from what the frame shows.
    /// </summary>
    [TUnitName("AddressFrameInterfaceUnit")]
    public interface IAddressFrame
    {
        void Init(ICyveviaAddress Address, bool CanEditInstance);

        ICyveviaAddress Address { get; }
    }
}
