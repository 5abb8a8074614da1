namespace UserNameAndPasswordFormUnit.Units
{
    /// <summary>The unit class of UserNameAndPasswordFormUnit; it has nothing to initialise.</summary>
    public sealed class UserNameAndPasswordFormUnit
    {
    }
}
