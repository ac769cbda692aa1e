/*
 * Shows how many units and spells the deck being built holds. Each change bounces the text and
 * refreshes it with the limit and a colour check. The counts are static fields, so they can be set
 * through the static Units and Spells properties even when no counter exists; the setters update
 * the text only while an instance is registered. Start fills both texts once. A message object is
 * shown on hover on desktop or on press on mobile.
 */
using TMPro;
using UnityEngine;

namespace DeckBuilder
{
    public class ChosenCardsCounter : MonoBehaviour
    {
        #region Members
        //--------------------------------------
        // Serialized
        //--------------------------------------
        [SerializeField]
        private TextMeshPro textMesh_units_counter;
        [SerializeField]
        private TextMeshPro textMesh_spells_counter;
        [SerializeField]
        private GameObject _amountMessage;

        //--------------------------------------
        // Private
        //--------------------------------------
        private static int  _units = 0;
        /// <summary>
        /// The counts live on the type rather than the instance, so they outlive a destroyed
        /// counter until ResetStaticVariables or Reset clears them.
        /// </summary>
        private static int  _spells = 0;
        /// <summary>
        /// Scale of the spells text at Awake, used as the starting scale when bouncing either text.
        /// </summary>
        private Vector3     _startingScaleForBounce;
        private bool _bMouseIsOverMe;

        //--------------------------------------
        // Referances
        //--------------------------------------
        private static ChosenCardsCounter instance;
        #endregion


        #region Methods
        //--------------------------------------
        // Public Static Methods
        //--------------------------------------
        public static void ResetStaticVariables()
        {
            // Clears the counts without touching the UI. Reset instead goes through the setters,
            // so it bounces and refreshes both texts.
            _units = 0;
            _spells = 0;
        }

        //--------------------------------------
        // MonoBehaviour Methods
        //--------------------------------------
        private void Awake()
        {
            instance = this;
            _startingScaleForBounce = textMesh_spells_counter.GetScale("1");
        }

        private void Start()
        {
            RefreshUnitsText();
            RefreshSpellsText();
        }

        //--------------------------------------
        // Public Static Methods
        //--------------------------------------
        public static void Reset()
        {
            Units = 0;
            Spells = 0;
        }

        //--------------------------------------
        // On Event Methods
        //--------------------------------------
        private void OnHover(bool isOver)
        {
            // Hover is ignored on mobile and press on desktop. _bMouseIsOverMe drops repeated
            // hover events with the same state.
            if (RWUtils.IsMobile)
                return;

            if (_bMouseIsOverMe == isOver)
                return;
            
            _bMouseIsOverMe = isOver;
            
            _amountMessage.SetActive(isOver);
        }

        private void OnPress(bool isPress)
        {
            if (RWUtils.IsDesktop)
                return;

            _amountMessage.SetActive(isPress);
        }
        #endregion

        #region Units
        public static int Units
        {
            get
            {
                return _units;
            }
            set
            {
                // The field is stored first, and the text refreshes only when an instance exists.
                // Any assignment bounces the text, including decreases and setting the same value
                // again.
                _units = value;

                if (instance == null)
                    return;

                instance.OnAddedUnitToDeck();
            }
        }

        private void OnAddedUnitToDeck()
        {
            if (textMesh_units_counter.IsNull("1"))
                return;

            BounceText(textMesh_units_counter);
            RefreshUnitsText();
        }

        private void RefreshUnitsText()
        {
            if (textMesh_units_counter.IsNull("1"))
                return;

            if (Constants.DECKBUILDER.DECK_CONTENT.SHOULD_LIMIT)
            {
                // With limits on, the text is the count, a slash and MAX_UNITS, red while the
                // count is under MIN_UNITS and green from there. Without limits, only the count
                // shows, always in green.
                textMesh_units_counter.text = _units + "/" + Constants.DECKBUILDER.DECK_CONTENT.MAX_UNITS;
                textMesh_units_counter.color = _units < Constants.DECKBUILDER.DECK_CONTENT.MIN_UNITS ? Color.red : Color.green;
            }
            else
            {
                textMesh_units_counter.RWSetText(_units);
                textMesh_units_counter.color = Color.green;
            }
        }
        #endregion

        #region Spells
        public static int Spells
        {
            get
            {
                return _spells;
            }
            set
            {
                _spells = value;

                if (instance == null)
                    return;

                instance.OnAddedSpellToDeck();
            }
        }

        private void OnAddedSpellToDeck()
        {
            if (textMesh_spells_counter.IsNull("1"))
                return;

            BounceText(textMesh_spells_counter);
            RefreshSpellsText();
        }

        private void RefreshSpellsText()
        {
            if (textMesh_spells_counter.IsNull("1"))
                return;

            if (Constants.DECKBUILDER.DECK_CONTENT.SHOULD_LIMIT)
            {
                // Same rule as the units text, using MAX_SPELLS and MIN_SPELLS.
                textMesh_spells_counter.text = _spells + "/" + Constants.DECKBUILDER.DECK_CONTENT.MAX_SPELLS;
                textMesh_spells_counter.color = _spells < Constants.DECKBUILDER.DECK_CONTENT.MIN_SPELLS? Color.red : Color.green;
            }
            else
            {
                textMesh_spells_counter.RWSetText(_spells);
                textMesh_spells_counter.color = Color.green;
            }
        }
        #endregion

        #region Animate When Changing
        private void BounceText(TextMeshPro textMeshPro_)
        {
            if (textMeshPro_.IsNull("1"))
                return;

            // Each bounce starts from the cached scale rather than from whatever scale an
            // unfinished bounce left.
            textMeshPro_.transform.localScale = _startingScaleForBounce;
            textMeshPro_.transform.Bounce();
        }
        #endregion
    }
}
