using TMPro;
using UnityEngine;

namespace DeckBuilder
{
    /// <summary>
    /// The part of the deck builder around the available cards: its page counter ("2/5") is
    /// written by AvailableCardsSection. The static accessors read the panel that woke last and
    /// are null without one.
    /// </summary>
    public class CardsChoosingPanel : MonoBehaviour
    {
        [SerializeField] private TextMeshPro _textMesh_pageCounter = null;

        private static CardsChoosingPanel instance;

        public static TextMeshPro PageCounter { get { return instance ? instance._textMesh_pageCounter : null; } }

        void Awake()
        {
            instance = this;
        }

        void OnDestroy()
        {
            if (instance == this)
            {
                instance = null;
            }
        }
    }
}
