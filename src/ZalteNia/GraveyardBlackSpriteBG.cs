using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The black sprite behind the open graveyard. Shown while a graveyard is open, hidden when it
    /// closes. It lives in the Game scene.
    /// </summary>
    public class GraveyardBlackSpriteBG : MonoBehaviour
    {
        private static GraveyardBlackSpriteBG instance;

        private void Awake()
        {
            instance = this;
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }

        public static void Show()
        {
            if (instance != null)
            {
                instance.gameObject.SetActive(true);
            }
        }

        public static void Hide()
        {
            if (instance != null)
            {
                instance.gameObject.SetActive(false);
            }
        }
    }
}
