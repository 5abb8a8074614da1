namespace UiUsernameDlgFormUnit.Units
{
    /// <summary>The unit class of UiUsernameDlgFormUnit; it has nothing to initialise.</summary>
    public sealed class UiUsernameDlgFormUnit
    {
    }
}
