namespace Cooper.Ult.BpmBusinessServices.BusinessServices.PurchasingRequestProcessV2.Model.Enum
{
    /// <summary>
    /// The approval steps whose DOA pairs a PR carries, named as the workflow engine labels them.
    /// </summary>
    public enum StepPurchasingRequest
    {
        PlantManager,
        CountryFinanceDirector,
        CountryMD,
        APFinanceDirector,
        APPresident
    }
}
