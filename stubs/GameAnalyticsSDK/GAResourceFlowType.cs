// Stand-in for the GameAnalytics SDK: GAResourceFlowType, whether a resource was gained or spent.
namespace GameAnalyticsSDK
{
    public enum GAResourceFlowType
    {
        Undefined = 0,
        Source = 1,
        Sink = 2
    }
}
