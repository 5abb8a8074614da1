namespace UiHist.Units
{
    /// <summary>The unit class of UiHist (the dialogs' entry history); it has nothing to initialise.</summary>
    public sealed class UiHist
    {
    }
}
