/*
 * Shows one turn-change banner (your turn, enemy turn or enemy pass) through the inherited tween
 * notification, picking the matching child object and sounds. Awake records the instance in a
 * static field. Every static entry point does nothing, or returns a default, while that field is
 * null. Callers can queue actions with the AddToOnFinishForNext methods. Those actions run once,
 * at the end of the next show or hide tween, and are then cleared.
 */
using UnityEngine;

namespace ZalteNia
{
    public class TurnChangeNotifierDisplay : TweenNotification
    {
        public enum Type
        {
            YourTurn = 0,
            EnemyTurn,
            EnemyPass
        }

        private static TurnChangeNotifierDisplay instance;

        /// <summary>
        /// Multicast actions built up by the AddToOnFinish methods and consumed by the next tween
        /// of the matching kind.
        /// </summary>
        private System.Action _onNextShowFinish;
        private System.Action _onNextHideFinish;

        [SerializeField]
        private GameObject _yourTurn;

        [SerializeField]
        private GameObject _enemyTurn;

        [SerializeField]
        private GameObject _enemyPass;

        [SerializeField]
        private AudioClip _yourTurnShowSound;

        [SerializeField]
        private AudioClip _yourTurnHideSound;

        [SerializeField]
        private AudioClip _enemyTurnShowSound;

        [SerializeField]
        private AudioClip _enemyTurnHideSound;

        [SerializeField]
        private AudioClip _enemyPassShowSound;

        [SerializeField]
        private AudioClip _enemyPassHideSound;

        protected override void Awake()
        {
            base.Awake();

            instance = this;
        }

        public static void DestroyMe()
        {
            if (RWUtils.IsNull(instance))
            {
                return;
            }

            Destroy(instance.gameObject);
        }

        public static void AddToOnFinishForNextHideTween(System.Action action_)
        {
            if (RWUtils.IsNull(instance))
            {
                return;
            }

            instance._onNextHideFinish += action_;
        }

        public static void AddToOnFinishForNextShowTween(System.Action action_)
        {
            if (RWUtils.IsNull(instance))
            {
                return;
            }

            instance._onNextShowFinish += action_;
        }

        public static float GetTotalDuration()
        {
            if (RWUtils.IsNull(instance))
            {
                return 0f;
            }

            // The cast is needed because the static GetTotalDuration here hides the inherited
            // method with the same signature. Without the cast, the call would not bind to the
            // TweenWindow version.
            return ((TweenWindow)instance).GetTotalDuration();
        }

        public static bool GetIsVisible()
        {
            if (RWUtils.IsNull(instance))
            {
                return false;
            }

            return instance.GetIsNotifierActive();
        }

        public static void Show(Type type_)
        {
            // The ended-game check comes first, so no banner appears once the game is over,
            // whatever the state of the instance.
            if (GameManager.GetRealGameInstance().BGameHasEnded)
            {
                return;
            }

            if (RWUtils.IsNull(instance))
            {
                return;
            }

            instance.ShowInternal(type_);
        }

        private void ShowInternal(Type type_)
        {
            // All three banners are deactivated before one is picked as _theNotifier. A type
            // outside the three cases leaves _theNotifier as it was and both sounds null.
            RWUtils.SetActiveWithLog(_yourTurn, false);
            RWUtils.SetActiveWithLog(_enemyTurn, false);
            RWUtils.SetActiveWithLog(_enemyPass, false);

            AudioClip showSound = null;
            AudioClip hideSound = null;

            switch (type_)
            {
                case Type.YourTurn:
                    showSound = _yourTurnShowSound;
                    hideSound = _yourTurnHideSound;
                    _theNotifier = _yourTurn;
                    break;

                case Type.EnemyTurn:
                    showSound = _enemyTurnShowSound;
                    hideSound = _enemyTurnHideSound;
                    _theNotifier = _enemyTurn;
                    break;

                case Type.EnemyPass:
                    showSound = _enemyPassShowSound;
                    hideSound = _enemyPassHideSound;
                    _theNotifier = _enemyPass;
                    break;
            }

            System.Action onShowFinish = delegate()
            {
                if (_onNextShowFinish != null)
                {
                    _onNextShowFinish();

                    // The field is cleared only after invoking, so each queued action runs once.
                    // An action added while these are running is dropped by this reset.
                    _onNextShowFinish = null;
                }
            };

            System.Action onHideFinish = delegate()
            {
                if (_onNextHideFinish != null)
                {
                    _onNextHideFinish();

                    _onNextHideFinish = null;
                }
            };

            // Position and duration come from Constants. In this argument list the hide callback
            // comes before the show callback.
            Show(Constants.TURN_CHANGE_DISPLAY_POSITION, false, Constants.TURN_CHANGE_DISPLAY_DURATION, showSound, hideSound, onHideFinish, onShowFinish);
        }
    }
}
