/*
 * Shows one of four serialized blocker objects at a time during the deck-builder onboarding,
 * chosen by a State value. Awake registers each assigned object in a State-keyed dictionary and
 * publishes the component as a static instance. The static Show and Hide forward to that instance.
 * Show always hides the previous state before it activates the new one, so _lastAssignedState
 * names the only object this class has left active.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DeckBuilder
{
    public class OnBoardingDeckBuilderPartialClickBlocker : MonoBehaviour
    {
        //game object parents
        [SerializeField] GameObject _createDeck;
        [SerializeField] GameObject _dragCard;
        [SerializeField] GameObject _fillDeck;
        [SerializeField] GameObject _backButton;

        /// <summary>
        /// None means nothing is shown. IsVisible and HideInternal both test against it.
        /// </summary>
        State _lastAssignedState = State.None;

        public enum State
        {
            None,
            CreateDeck,
            DragCard,
            FillDeck,
            BackButton
        }

        Dictionary<State, GameObject> _dictionary = new Dictionary<State, GameObject>();

        static OnBoardingDeckBuilderPartialClickBlocker instance = null;
        public static bool IsVisible { get { return instance && instance._lastAssignedState != State.None; } }

        void Awake()
        {
            instance = this;

            // Only objects that pass the check get a dictionary entry. A missing reference
            // therefore makes SetStateActive skip that state instead of touching a null object.
            if (_createDeck.IsValid("26", LogType.Error))
                _dictionary[State.CreateDeck] = _createDeck;

            if (_dragCard.IsValid("27", LogType.Error))
                _dictionary[State.DragCard] = _dragCard;

            if (_fillDeck.IsValid("28", LogType.Error))
                _dictionary[State.FillDeck] = _fillDeck;

            if (_backButton.IsValid("29", LogType.Error))
                _dictionary[State.BackButton] = _backButton;
        }

        public static void Show(State type_)
        {
            if (instance.IsNull("23"))
                return;

            instance.ShowInternal(type_);
        }

        void ShowInternal(State type_)
        {
            HideInternal();

            SetStateActive(type_, true);

            // This is recorded even when the state has no entry. Show(State.None) also ends here
            // with None, so it acts like Hide.
            _lastAssignedState = type_;
        }

        public static void Hide()
        {
            if (instance.IsNull("28"))
                return;

            instance.HideInternal();
        }

        void HideInternal()
        {
            if(_lastAssignedState != State.None)
                SetStateActive(_lastAssignedState, false);

            _lastAssignedState = State.None;
        }

        void SetStateActive(State state_, bool bActive_)
        {
            if(_dictionary.IsKeyValid(state_, "54"))
            {
                _dictionary[state_].SetActiveWithLog(bActive_, "54");
            }
        }

    }
}
