using System;

namespace AccountsManagerInterfaceUnit
{
    /// <summary>
    /// A set of TAMNotifierInterfaceType: bit (1 shl Ord(kind)) per kind.
    /// </summary>
    [Flags]
    public enum TAMNotifierInterfaceTypeSet
    {
    }
}
