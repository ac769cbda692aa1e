// Stand-in for the GameAnalytics SDK: GameAnalytics, the analytics reporter. Nothing is sent anywhere and
// nothing visible happens: the events are dropped.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public class GameAnalytics : MonoBehaviour
    {
        public static void Initialize()
        {
        }

        public static void NewDesignEvent(string eventName)
        {
        }

        public static void NewDesignEvent(string eventName, float eventValue)
        {
        }

        public static void NewBusinessEventGooglePlay(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string signature)
        {
        }

        public static void NewResourceEvent(GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
        {
        }
    }
}
