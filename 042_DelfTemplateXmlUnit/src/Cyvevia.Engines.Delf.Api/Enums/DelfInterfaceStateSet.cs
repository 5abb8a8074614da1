using System;

namespace Cyvevia.Engines.Delf.Api.Enums
{
    /// <summary>The state flags the engine keeps for a package, as the Delphi side's TDelfInterfaceStateSet names them.</summary>
    [Flags]
    public enum DelfInterfaceStateSet
    {
        disConverting = 1,
        disDelfEvalOn = 2,
        disDelfMuteState = 4,
        disDelfUndoState = 8,
        disEvaluation = 16,
        disReadDataState = 32,
        disReadOneFieldState = 64,
        disReadOneFormState = 128,
        disUseFormExcluded = 256,
        disUseRequiredForms = 512
    }
}
