using Borland.Delphi;

namespace OptionsUnit
{
    /// <summary>
    /// The tasks a new financial year's conversion can do (each on when the program's conversion ids and the user's
    /// settings both allow it): clear signatures, account references, checklists, inherent risks and the planning, and
    /// rinse external documents (all, or only last year's).
    /// </summary>
    [TUnitName("OptionsUnit")]
    public enum TConvType : byte
    {
        ctEmptSign,
        ctEmptAccRef,
        ctEmptCheckL,
        ctEmptIRisc,
        ctEmptPL5,
        ctRinseExtDoc,
        ctRinseLYExtDoc
    }
}
