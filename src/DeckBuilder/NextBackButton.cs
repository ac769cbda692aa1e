/*
 * Page buttons that flip the available cards section forward for Next and backward for Back,
 * playing a click sound. Each registers by type in a static dictionary so GetByType can find it,
 * and removes itself on destroy. Input is ignored while the salvage-all screen is shown, and
 * clicks are also ignored during a drag.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DeckBuilder
{
    public class NextBackButton : Button3DBase, IRWAutoTester
    {
        public enum ButtonType { Next, Back }
        [SerializeField] ButtonType _buttonType;
        [SerializeField] AudioClip _clickSound;
        static Dictionary<ButtonType, NextBackButton> _dictionary = new Dictionary<ButtonType, NextBackButton>();

        public static NextBackButton GetByType(ButtonType type_)
        {
            return RWUtils.Get(_dictionary, type_, "1");
		}

        protected override void Awake()
        {
            base.Awake();

            // A later button of the same type replaces the earlier entry.
            _dictionary[_buttonType] = this;
        }


        void OnDestroy()
        {
            _dictionary.Remove(_buttonType);
        }

        void OnClick()
        {
            if (SalvageAllScreen.GetIsVisible()) return;
            if (CardDragDropBase.CurrentlyDragged != null) return;

            SoundsManager.Play(_clickSound, 1, string.Empty);
            AvailableCardsSection.FlipPage(_buttonType == ButtonType.Next);
        }

        protected override void OnHover(bool isOver)
        {
            if (SalvageAllScreen.GetIsVisible()) return;
            base.OnHover(isOver);
        }

        protected override void OnPress(bool isPressed)
        {
            if (SalvageAllScreen.GetIsVisible()) return;
            base.OnPress(isPressed);
        }
    }
}
