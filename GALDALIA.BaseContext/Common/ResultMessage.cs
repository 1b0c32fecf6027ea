namespace GALDALIA.BaseContext.Common
{
    /// <summary>
    /// The outcome of a call: Status 0 is success; otherwise ErrorMessage says what failed.
    /// </summary>
    public class ResultMessage
    {
        public int Status { get; set; }

        public string ErrorMessage { get; set; } = string.Empty;
    }
}
