// Stand-in for the Audience Network SDK's utility interface: the members AdUtilityBridge has.
namespace AudienceNetwork.Utility
{
    public interface IAdUtilityBridge
    {
        double deviceWidth();
        double deviceHeight();
        double width();
        double height();
        double convert(double deviceSize);
        void prepare();
    }
}
