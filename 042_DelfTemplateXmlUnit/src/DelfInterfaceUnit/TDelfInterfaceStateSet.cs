/*
 * Engine states as bit flags. Each member is its own power of two, from 1 to 512, so a set can
 * hold several states at once; for example, disConverting | disEvaluation gives 17.
 */
using System;
using Borland.Delphi;

namespace DelfInterfaceUnit
{
    /// <summary>The states of a package's engine (a set).</summary>
    [Flags]
    [TUnitName("DelfInterfaceUnit")]
    public enum TDelfInterfaceStateSet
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
