/*
 * Flips the assigned graveyard forward for Next or backward for Back, ignoring clicks while a card
 * is dragged.
 */
using ZalteNia;
using UnityEngine;

namespace ZalteNia
{
public class GraveyardNextBackButton : Button3DBase
{
    public enum ButtonType
    {
        Next,
        Back
    }

    [SerializeField] private ButtonType _buttonType;
    [SerializeField] private UserGraveyard _graveyard;

    private void OnClick()
    {
        if (CardDragDropBase.CurrentlyDragged != null) return;
        _graveyard.FlipPage(_buttonType == ButtonType.Next);
    }
}
}
