using UnityEngine;

namespace MainMenu
{
    /// <summary>
    /// Black background over the main menu on the first arrival after the tutorial game: it
    /// starts fully black and fades out, so the menu appears gently after the tutorial. The
    /// tutorial sets BShowOnNextSceneLoad; the next main menu uses it once.
    /// </summary>
    public class MainMenuPostTutorialBlackBG : MonoBehaviour
    {
        /// <summary>
        /// Static, so it outlives the tutorial scene.
        /// </summary>
        public static bool BShowOnNextSceneLoad = false;

        private const float STAY_DURATION = 0.5f;
        private const float FADE_DURATION = 1f;

        private SpriteRenderer _sprite;

        private void Awake()
        {
            _sprite = GetComponent<SpriteRenderer>();
        }

        private void Start()
        {
            bool bShow_ = BShowOnNextSceneLoad;
            BShowOnNextSceneLoad = false;

            if (RWUtils.IsNull(_sprite, "MainMenuPostTutorialBlackBG._sprite"))
            {
                return;
            }

            if (!bShow_)
            {
                _sprite.enabled = false;
                return;
            }

            _sprite.enabled = true;
            Color color_ = _sprite.color;
            color_.a = 1f;
            _sprite.color = color_;

            this.SetTimer(STAY_DURATION, () =>
            {
                _sprite.Fade(this, 0f, FADE_DURATION, () => _sprite.enabled = false);
            });
        }
    }
}
