using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The panel of the chat with friends, open over a game; the end-of-game results close it.
    /// </summary>
    public class ChatPanel : MenuPanelSingleton<ChatPanel>
    {
        public static void Hide()
        {
            SimpleHide();
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 25f);
        }
    }
}
