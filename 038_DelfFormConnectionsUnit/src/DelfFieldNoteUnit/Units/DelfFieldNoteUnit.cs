namespace DelfFieldNoteUnit.Units
{
    /// <summary>The unit class of DelfFieldNoteUnit; it has nothing to initialise.</summary>
    [Borland.Delphi.TUnitName("DelfFieldNoteUnit")]
    public sealed class DelfFieldNoteUnit
    {
    }
}
