/*
 * Keeps a single hide/show button for whichever graveyard is currently open. Show registers the
 * button with MenusCamera, remembers the graveyard and moves the button to its saved local
 * position. Hide unregisters it and parks it at Constants.OUT_OF_VIEW. A click toggles the
 * remembered graveyard, blocks further clicks for the graveyard's show/hide duration and relabels
 * the button from the graveyard's visibility. Start hides the button, so a Show made before Start
 * is undone.
 */
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The button. Will hide the graveyard but will save it to a variable so it can be shown again with a next click of the open graveyard button
    /// </summary>
    public class HideGraveyardButton : Button3DBase
    {
        #region Fields
        // exposed in Unity Inspector
        [SerializeField] TMPro.TextMeshPro textMesh_label;

        // privates
        private static HideGraveyardButton instance = null;
        /// <summary>
        /// Static and captured in Awake from the scene layout, so Show can return the button there
        /// after Hide has moved it away.
        /// </summary>
        static private Vector3 defaultPosition_ = Vector3.zero;
        private UserGraveyard _currentGraveyard = null;
        private bool _isVisible = false;
        // used for delaying continuous clicks
        private bool bCanBeClicked_ = true;
        #endregion

        #region Monobehavior methods
        protected override void Awake()
        {
            base.Awake();

            instance = this;

            defaultPosition_ = transform.localPosition;
        }

        protected override void Start()
        {
            base.Start();

            // Hiding at start also unregisters the button from MenusCamera, so that camera can
            // switch off if nothing else uses it.
            HideGraveyardButton.Hide();

            // Looks up the localized text, with the literal Hide passed to the helper as the
            // alternative for a null or empty result.
            string s = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "Hide" });
            s = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(s,
                          "Hide",
                          "106");
            RWUtils.RWSetTextMultilanguage(textMesh_label, s, "114");
        }
        #endregion

        public static void Show(UserGraveyard forGraveyard_)
        {
            if (forGraveyard_ == null)
            {
                RWDebug.LogError("HideGraveyardButton.Show: forGraveyard_ is null!");
                return;
            }

            if (instance == null)
            {
                RWDebug.LogError("HideGraveyardButton.Show: instance is null!");
                return;
            }

            MenusCamera.AddGameObject(instance.gameObject);

            instance._currentGraveyard = forGraveyard_;

            instance.ShowImplement(true);

            // Restores the local position saved in Awake, whereas Hide moves the button by world
            // position instead.
            instance.transform.localPosition = defaultPosition_;

            instance._isVisible = true;
        }

        public static void Hide()
        {
            if (RWUtils.IsNull(instance, "53"))
                return;
            
            MenusCamera.RemoveGameObject(instance.gameObject);

            instance.ShowImplement(false);

            instance.transform.position = Constants.OUT_OF_VIEW;

            instance._isVisible = false;
        }

        public static bool GetIsVisible()
        {
            if (RWUtils.IsNull(instance, "62"))
                return false;

            return instance._isVisible;
        }

        public static UserGraveyard GetCurrentGraveyard()
        {
            if (RWUtils.IsNull(instance, "68"))
                return null;

            return instance._currentGraveyard;
        }

        private void OnClick ()
        {
            ClickMe();
        }

        public static void ClickMe ()
        {
            if (RWUtils.IsNull(instance, "79"))
                return;

            instance.ClickMeInternal();
        }

        private void ClickMeInternal ()
        {
            // Nothing happens until Show has stored a graveyard.
            if (RWUtils.IsNull(_currentGraveyard, "80"))
                return;

            if (bCanBeClicked_ == false)
                return;

            bCanBeClicked_ = false;
            // The duration is requested for the state the graveyard is about to enter: false when
            // it is currently visible, true when it is hidden. Clicks stay blocked until the timer
            // fires.
            float showHideDuration_ = _currentGraveyard.GetShowHideDuration(!_currentGraveyard.IsVisible);
            RWUtils.SetTimer(this,
                                () => {
                                    bCanBeClicked_ = true;
                                },
                                showHideDuration_);

            if (_currentGraveyard.IsVisible == true)
                _currentGraveyard.Close();
            else
                _currentGraveyard.Open();

            string s = string.Empty;
            // The label is chosen from IsVisible as read after Open or Close: Hide when it reports
            // visible, Show otherwise.
            if (_currentGraveyard.IsVisible)
            {
                s = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "Hide" });
                s = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(s,
                              "Hide",
                              "106");
            }
            else
            {
                s = RWUIMultilanguageManager.GetString(new string[] { "Scenes", "Game", "Show" });
                s = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(s,
                              "Show",
                              "110");
            }
            RWUtils.RWSetTextMultilanguage(textMesh_label, s, "114");
        }
    }
}
