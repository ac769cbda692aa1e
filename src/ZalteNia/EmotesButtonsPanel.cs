/*
 * Singleton panel of hero emote buttons, shown and hidden through static methods that register or
 * unregister the panel's GameObject with the camera layer list and toggle the child _panel. A
 * click on the back collider is wired once in Awake; it hides this panel and brings back the
 * emotes options button, so the two swap places.
 */
using UnityEngine;

namespace ZalteNia
{
    public class EmotesButtonsPanel : MonoBehaviour
    {
        private static EmotesButtonsPanel instance;

        [SerializeField]
        private GameObject _backClickCollider;

        [SerializeField]
        private GameObject _panel;

        private void Awake()
        {
            instance = this;

            if(RWUtils.IsValid(_backClickCollider, "18"))
            {
                UIEventListener.Get(_backClickCollider).onClick
                    += (_) =>
                    {
                        OnBackClickColliderClick();
                    };
            }
        }

        private void OnBackClickColliderClick()
        {
            Hide();
            ShowHeroEmotesOptionsButton.Show();
        }

        public static void Show()
        {
            if (RWUtils.IsNull(instance, "25"))
                return;

            RWUtils.AddToProperCameraLayerList(instance.gameObject);

            RWUtils.SetActiveWithLog(instance._panel, true, "33");
        }
        public static void Hide()
        {
            if (RWUtils.IsNull(instance, "38"))
                return;

            RWUtils.RemoveFromCurrentLayerCameraLayerList(instance.gameObject);

            RWUtils.SetActiveWithLog(instance._panel, false, "39");
        }
    }
}
