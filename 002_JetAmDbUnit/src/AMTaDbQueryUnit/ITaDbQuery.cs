namespace AMTaDbQueryUnit
{
    /// <summary>
    /// A database the text-import queries run on; the accounts manager is one. Nothing calls a member through it.
    /// </summary>
    public interface ITaDbQuery
    {
    }
}
