// Stand-in for the Audience Network SDK's Android bridge: the phone's measurements can't be read
// here, so it answers as AdUtilityBridge does.
namespace AudienceNetwork.Utility
{
    internal class AdUtilityBridgeAndroid : AdUtilityBridge { }
}
