// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): src/ only names the namespace.
namespace GoogleMobileAds.Api
{
}
