using System;
using Borland.Delphi;

namespace TemplateMetadataUnit
{
    /// <summary>Set of TemplateXml.TTemplateState: bit n stands for the state with ordinal n.</summary>
    [TUnitName("TemplateMetadataUnit")]
    [Flags]
    public enum TTemplateStates : byte
    {
        tsSystem = 1 << (int)TemplateXml.TTemplateState.tsSystem,
        tsUser = 1 << (int)TemplateXml.TTemplateState.tsUser,
        tsCompleted = 1 << (int)TemplateXml.TTemplateState.tsCompleted
    }
}
