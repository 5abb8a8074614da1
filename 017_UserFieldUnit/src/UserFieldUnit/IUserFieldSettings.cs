/*
 * Declares an interface that carries a fixed Guid for COM identity; Init takes a storage unit and
 * user field data, and GetData takes field data and returns a bool.
 */
using System;
using System.Runtime.InteropServices;

namespace UserFieldUnit {
    using TMEPStorageUnit = PelviZo.TMEPStorageUnit;
    using TUserFieldData = NjXMLAddressManagerUnit.TUserFieldData;

    [Guid("DBA8E414-36C4-430D-915B-03C4D09FF3AC")]
    public interface IUserFieldSettings {
        void Init(TMEPStorageUnit aStorageUnit, TUserFieldData aFieldData);
        bool GetData(TUserFieldData aFieldData);
    }
} // namespace UserFieldUnit
