// Stand-in for the Google Mobile Ads plug-in's purchase resolution enum, which Codes.cs names.
namespace GoogleMobileAds.Api
{
    public enum PurchaseResolutionType
    {
        Success,
        Failure,
        Canceled,
    }
}
