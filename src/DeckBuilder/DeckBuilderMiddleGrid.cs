/*
 * Scene component reachable through a static Get that hands out its cached transform and fades a
 * background sprite in or out. Get logs an error and returns null until an Awake has run, and the
 * last Awake to run owns the static slot.
 */
namespace DeckBuilder
{
    using UnityEngine;

    public class DeckBuilderMiddleGrid : MonoBehaviour
    {
        [SerializeField]
        private SpriteRenderer _BGSprite;

        private Transform _transform = null;

        private static DeckBuilderMiddleGrid instance;

        private void Awake()
        {
            _transform = transform;

            instance = this;
        }

        public static DeckBuilderMiddleGrid Get()
        {
            if (instance == null)
            {
                RWDebug.LogError("DeckBuilderMiddleGrid.Get: instance is null!");

                return null; // !
            }

            return instance;
        }

        public Transform GetTransform()
        {
            return _transform;
        }

        public void FadeBlackBackground(bool bIn_, float duration_ = 0.3f)
        {
            if (RWUtils.IsValid(_BGSprite, "38 _BGSprite") == true)
            {
                // The sprite is enabled before the fade so that a fade-in is visible. On fade-out,
                // the callback given to RWUtils.Fade disables it again. The target alpha is 0.8
                // when fading in and 0 when fading out.
                _BGSprite.enabled = true;

                System.Action iAction = () =>
                {
                    if (bIn_ == false)
                    {
                        _BGSprite.enabled = false;
                    }
                };

                RWUtils.Fade(_BGSprite, this, (bIn_ == false) ? 0.0f : 0.8f, duration_, iAction);
            }
        }
    }
}
