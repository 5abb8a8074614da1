/*
 * Read-only access to risks grouped by form, by position through the indexer or get_FormRisks, and
 * FillControl writes them as lines into a string list.
 */
namespace RiskFrameUnit
{
    /// <summary>The risks of several forms, form by form.</summary>
    public interface IFormRiskList
    {
        int FormRiskCount { get; }

        TFormRisks this[int Index] { get; }

        TFormRisks get_FormRisks(int Index);

        void FillControl(BaseAppStorageUnit.TBaseAppStorageUnit AppStorageUnit, Borland.Vcl.TStrings List, bool WithControlRisks, bool WithAccountClaims, bool WithCaptions, bool WithNotes, bool WithPostConnections);
    }
}
