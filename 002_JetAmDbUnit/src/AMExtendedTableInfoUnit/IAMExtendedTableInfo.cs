namespace AMExtendedTableInfoUnit
{
    /// <summary>
    /// The extended columns of one table with the values a stored procedure gets for them (after its own parameters).
    /// </summary>
    public interface IAMExtendedTableInfo
    {
        string TableName { get; }
        string[] ColumnNames { get; }
        object[] Values { get; }
    }
}
