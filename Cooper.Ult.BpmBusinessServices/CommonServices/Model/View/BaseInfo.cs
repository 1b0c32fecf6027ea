namespace Cooper.Ult.BpmBusinessServices.CommonServices.Model.View
{
    /// <summary>
    /// Who is acting, and from which page.
    /// </summary>
    public class BaseInfo
    {
        public UserAccount UserAccount { get; set; }

        public string PageType { get; set; }
    }
}
