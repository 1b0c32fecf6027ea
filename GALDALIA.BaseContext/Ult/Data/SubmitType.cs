/*
 * The submission kind that PurchasingRequestSubmit.Work takes; Submit is its one value.
 */
namespace GALDALIA.Ult.Data
{
    public enum SubmitType
    {
        Submit
    }
}
