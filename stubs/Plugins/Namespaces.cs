// Stand-ins for SDK namespaces that only a `using` names (Google Mobile Ads, Facebook, Audience
// Network, Unity Monetization): nothing of them is called, so each is empty.
namespace GoogleMobileAds.Api { }
namespace Facebook.Unity { }
namespace AudienceNetwork { }
namespace UnityEngine.Monetization { }
