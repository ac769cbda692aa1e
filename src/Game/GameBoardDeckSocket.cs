/*
 * Represents one side's deck spot on the board. Each instance registers itself by side so that Get
 * can find it from an owner. It swaps the pile mesh to match that owner's deck size and shows a
 * card-count label while hovered or pressed. Desktop input arrives through OnHover, and mobile
 * input through drag and press events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Game
{

  public class GameBoardDeckSocket : SideMonoBehaviour
  {

    void Awake()
    {
      // Registration is by side, so a second socket on the same side replaces the first in the
      // shared static lookup.
      _dictionary[_side] = this;

      if (RWUtils.IsValid(_mesh_cardsPack1_prefab, "27") == true)
      {
        // Only the shared meshes are taken from the three prefab renderers. RefreshPackMesh later
        // assigns one of them to the filter on _mesh_cardsPack.
        _mesh_cardsPack1 = _mesh_cardsPack1_prefab.GetComponent<MeshFilter>().sharedMesh;
      }

      if (RWUtils.IsValid(_mesh_cardsPack2_prefab, "28") == true)
      {
        _mesh_cardsPack2 = _mesh_cardsPack2_prefab.GetComponent<MeshFilter>().sharedMesh;
      }

      if (RWUtils.IsValid(_mesh_cardsPack3_prefab, "29") == true)
      {
        _mesh_cardsPack3 = _mesh_cardsPack3_prefab.GetComponent<MeshFilter>().sharedMesh;
      }

      if (RWUtils.IsValid(_mesh_cardsPack, "30") == true)
      {
        _meshFilter_cardsPack = _mesh_cardsPack.GetComponent<MeshFilter>();
      }
    }

    #region EVENTS

    public static GameBoardDeckSocket Get(UserObject.Owner player_)
    {
      var dSide_ = SideMonoBehaviour.GetSideByOwner(player_);
      // Returns null when no socket has registered for the owner's side.
      if (RWUtils.IsKeyValid(_dictionary, dSide_, "36") == false) return null;

      var boardDeck_ = _dictionary[dSide_];

      return boardDeck_;
    }

    void OnHover(bool isOver)
    {
      if (RWUtils.IsMobile == true) return;

      Hover(isOver);
    }

    void OnDragOver(GameObject draggedObject_)
    {
      if (RWUtils.IsDesktop == true) return;

      Hover(true);
    }

    void OnDragOut(GameObject draggedObject_)
    {
      if (RWUtils.IsDesktop == true) return;

      Hover(false);
    }

    void OnPress(bool isPressed)
    {
      if (RWUtils.IsDesktop == true) return;

      Hover(isPressed);
    }

    void Hover(bool bHover_)
    {
      if (RWUtils.IsValid(_deckCardsAmount, "66") == true)
      {
        if (bHover_ == true)
        {
          // The count is read only when showing, so the label reflects the deck at the moment the
          // hover starts.
          _deckCardsAmount.SetAmount(OwnerTools.GetDeck(GetOwner()).Cards.Count);
        }
        _deckCardsAmount.Show(bHover_);
      }
    }

    #endregion EVENTS

    public void RefreshPackMesh()
    {
      var iCardsAmount = OwnerTools.GetDeck(GetOwner()).Cards.Count;

      if (RWUtils.IsValid(_meshFilter_cardsPack, "78") == true
        && iCardsAmount > 0)
      {
        // Bigger decks get bigger piles: 13 or more cards use the first mesh, 7 to 12 use the
        // second, and 1 to 6 use the third. For example, 8 cards selects _mesh_cardsPack2.
        if (iCardsAmount >= 13)
        {
          _meshFilter_cardsPack.mesh = _mesh_cardsPack1;
        }
        else if (iCardsAmount >= 7)
        {
          _meshFilter_cardsPack.mesh = _mesh_cardsPack2;
        }
        else if (iCardsAmount >= 1)
        {
          _meshFilter_cardsPack.mesh = _mesh_cardsPack3;
        }
      }

      // With zero cards the mesh is left unchanged and the renderer is disabled instead.
      RWUtils.SetEnabled(_mesh_cardsPack, iCardsAmount > 0, "94");
    }

    #region VARIABLES

    [SerializeField]
    private DeckCardsAmount _deckCardsAmount;

    [SerializeField]
    private MeshRenderer _mesh_cardsPack;

    [SerializeField]
    private MeshRenderer _mesh_cardsPack1_prefab;

    [SerializeField]
    private MeshRenderer _mesh_cardsPack2_prefab;

    [SerializeField]
    private MeshRenderer _mesh_cardsPack3_prefab;

    private static Dictionary<Side, GameBoardDeckSocket> _dictionary = new Dictionary<Side, GameBoardDeckSocket>();

    private MeshFilter _meshFilter_cardsPack = null;

    private Mesh _mesh_cardsPack1 = null;

    private Mesh _mesh_cardsPack2 = null;

    private Mesh _mesh_cardsPack3 = null;

    #endregion VARIABLES

  }

}
