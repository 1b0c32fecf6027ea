namespace GALDALIA.BaseContext.Common
{
    /// <summary>
    /// The kind of database a connection string names.
    /// </summary>
    public enum DbType
    {
        SQL
    }
}
