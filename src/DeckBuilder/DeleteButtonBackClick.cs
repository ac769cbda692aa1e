/*
 * A single click catcher behind the deck delete buttons, reached through a static instance. Setup
 * hides the previous owner's button, enables the collider and records the new owner. A click on
 * the catcher turns that owner off, and Disable turns the collider off again. The collider is
 * cached in Start, so Setup and Disable rely on Start having run.
 */
using UnityEngine;

namespace DeckBuilder
{
    public class DeleteButtonBackClick : MonoBehaviour
    {
        private static DeleteButtonBackClick instance;

        private DeleteDeckButton _parent;
        private BoxCollider _collider;

        public System.Action onClick;

        private void Awake()
        {
            instance = this;
        }

        void Start()
        {
            _collider = GetComponent<BoxCollider>();
        }

        public static void Setup(DeleteDeckButton parent_)
        {
            if (instance == null)
            {
                RWDebug.LogError("DeleteButtonBackClick.Setup: Instance is null!");
                return;
            }

            // The previous owner's button is hidden first, so only one delete button shows at a
            // time.
            if (instance._parent != null)
                instance._parent.ShowImplement(false);

            instance._collider.enabled = true;
            instance._parent = parent_;
        }

        public static void Disable()
        {
            if (instance == null)
            {
                RWDebug.LogError("DeleteButtonBackClick.Disable: Instance is null!");
                return;
            }

            instance._collider.enabled = false;
        }

        private void OnClick()
        {
            // Unity's bool conversion is also false for a destroyed owner.
            if (_parent)
                _parent.TurnOff();
        }
    }
}
