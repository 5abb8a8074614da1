/*
 * Declares two callback signatures that each take user field data and return a bool.
 */
namespace NjXMLAddressManagerUnit {
    public delegate bool TOnEditUserFieldEvent(TUserFieldData aFieldData);

    public delegate bool TOnInsertUserFieldEvent(TUserFieldData aFieldData);
} // namespace NjXMLAddressManagerUnit
