namespace GALDALIA.BaseContext.Common
{
    /// <summary>
    /// Makes the keys of new rows.
    /// </summary>
    public class PrimaryKey
    {
        public static PrimaryKey GetInstance { get; } = new PrimaryKey();

        public string Guid()
        {
            return System.Guid.NewGuid().ToString();
        }
    }
}
