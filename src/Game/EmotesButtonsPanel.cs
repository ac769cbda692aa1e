/*
 * Runs one emote button panel through a single static instance. Awake stores the latest instance
 * and hooks the back-click collider. Static Show and Hide then toggle that instance's _panel and
 * add or remove its object from the camera layer lists. Both return quietly if no instance has
 * woken yet. A back click hides the panel and shows ShowHeroEmotesOptionsButton again.
 */
namespace Game
{
    using Singleplayer;
    using UnityEngine;

    public class EmotesButtonsPanel : MonoBehaviour
    {
        [SerializeField]
        private GameObject _backClickCollider;
        [SerializeField]
        private GameObject _panel;

        private static EmotesButtonsPanel instance;

        private void Awake()
        {
            // A later Awake overwrites this, so Show and Hide always act on the most recently
            // woken panel.
            instance = this;

            if (RWUtils.IsValid(_backClickCollider))
            {
                UIEventListener.Get(_backClickCollider).onClick += (GameObject x) =>
                {
                    this.OnBackClickColliderClick();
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
            if (RWUtils.IsNull(instance))
            {
                return;
            }
            
            RWUtils.AddToProperCameraLayerList(instance.gameObject);
            RWUtils.SetActiveWithLog(instance._panel, true);
        }

        public static void Hide()
        {
            if (RWUtils.IsNull(instance))
            {
                return;
            }

            RWUtils.RemoveFromCurrentLayerCameraLayerList(instance.gameObject);
            RWUtils.SetActiveWithLog(instance._panel, false);
        }
    }
}
