/*
 * Positions and animates the single panel that lists a card's keyword infos next to an enlarged
 * card. The three Show methods differ only in the destination offset they fetch for battlefield,
 * hand or hero. ShowInternal clears the old infos and waits a fixed delay, then places the panel,
 * tweens its position and scale, and creates one info per ability entry. Hide stops that work and
 * parks the panel out of view.
 */
using UnityEngine;

namespace Game
{

  public class GameEnlargedCardExtraInfosPanel : MonoBehaviour
  {

    #region VARIABLES

    [SerializeField]
    private UITable _table;

    /// <summary>
    /// Set by the most recently awakened panel. Every static method does nothing, or returns null,
    /// while it is unset.
    /// </summary>
    private static GameEnlargedCardExtraInfosPanel instance;

    private TweenPosition _tweenPosition;

    private TweenScale _tweenScale;

    private Coroutine _timerCoroutine;

    #endregion VARIABLES

    #region EVENTS

    void Awake()
    {
      instance = this;
      _tweenPosition = GetComponent<TweenPosition>();
      _tweenScale = GetComponent<TweenScale>();
    }

    public static Transform GetGridTransform()
    {
      if (RWUtils.IsNull(instance, "18 instance") == true) return null;
      if (RWUtils.IsNull(instance._table, "19 instance._grid") == true) return null;

      return instance._table.transform;
    }

    public static void UpdateTable()
    {
      if (RWUtils.IsNull(instance, "25 instance") == true) return;
      if (RWUtils.IsNull(instance._table, "26 instance._grid") == true) return;

      // Raising NGUI's repositionNow flag makes the table lay out its children again, so newly
      // spawned infos get placed.
      instance._table.repositionNow = true;
    }

    #endregion EVENTS

    #region DEBUGGING

    [ContextMenu("Create Random")]
    void Debugging_CreateRandom()
    {
      var enumCurrently = System.Enum.GetNames(typeof(GameEnlargedCardExtraInfo.Type)).Length;
      // Integer Random.Range excludes the upper bound, so any index from 0 (Nothing) up to the
      // last member can be picked. The enum values run contiguously from zero, so the cast always
      // gives a defined member.
      var iRandom = UnityEngine.Random.Range(0, enumCurrently);

      var e = (GameEnlargedCardExtraInfo.Type)iRandom;

      GameEnlargedCardExtraInfo.Create(e);
    }

    #endregion DEBUGGING

    #region EVENTS - Position Panel

    public static void ShowForBattleField(GameCard card_, Vector3 position_, EnlargedCard.Side side_)
    {
      if (RWUtils.IsNull(instance, "49 instance") == true) return;

      instance.ShowInternal(card_, position_, Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetPositionDestinationOffsetForBattlefield(side_));
    }

    public static void ShowForHand(GameCard card_, Vector3 position_, EnlargedCard.Side side_)
    {
      if (RWUtils.IsNull(instance, "55 instance") == true) return;

      instance.ShowInternal(card_, position_, Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetPositionDestinationOffsetForHand(side_));
    }

    public static void ShowForHero(GameCard card_, Vector3 position_, EnlargedCard.Side side_)
    {
      if (RWUtils.IsNull(instance, "61 instance") == true) return;

      instance.ShowInternal(card_, position_, Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetPositionDestinationOffsetForHero(side_));
    }

    void ShowInternal(GameCard card_, Vector3 position_, Vector3 localOffset_)
    {
      if (RWUtils.IsNull(card_, "57 card_") == true) return;
      if (RWUtils.IsNull(card_.MyAbility, "58 card_.MyAbility") == true) return;
      if (RWUtils.IsNull(card_.MyAbility.EnlargedCardExtraInfos, "59 card_.MyAbility.EnlargedCardExtraInfos") == true) return;

      // Old infos are removed and any pending delayed show is cancelled first, so only the most
      // recent request builds the panel.
      GameEnlargedCardExtraInfo.RemoveAll();
      RWUtils.Stop(_timerCoroutine, this);

      _timerCoroutine = this.SetTimer(() =>
      {
        // The card may have been destroyed, or may have lost its ability, during the delay, so it
        // is checked again before use.
        if (card_ == false) return;
        if (card_.MyAbility == null) return;
        if (RWUtils.IsNull(card_.MyAbility.EnlargedCardExtraInfos, "77 card_.MyAbility.EnlargedCardExtraInfos") == true) return;

        transform.position = position_;

        // The start offset is added in local space after the snap to the world position. The tween
        // destination is computed from that shifted point, so the panel ends at the anchor plus
        // the start offset plus localOffset_.
        transform.localPosition += Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetPositionStartOffset();
        transform.localScale = Vector3.one * Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetScaleStart(card_);

        var fDuration_ = Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetDuration();

        // TweenPosition

        var position = transform.localPosition + localOffset_;

        if (RWUtils.IsValid(_tweenPosition, "86 _tweenPosition") == true)
        {
          _tweenPosition.CustomPlay(position, fDuration_);
        }

        // TweenScale

        if (RWUtils.IsValid(_tweenScale, "91 _tweenScale") == true)
        {
          var scale = Vector3.one * Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.GetScaleFinish(card_);

          _tweenScale.CustomPlay(scale, fDuration_);
        }

        // Other things.

        foreach (var iInfo_ in card_.MyAbility.EnlargedCardExtraInfos)
        {
          // Each non-null entry spawns one info; null entries are skipped.
          if (RWUtils.IsNull(iInfo_, "99 iInfo_") == true) continue;

          GameEnlargedCardExtraInfo.Create(iInfo_);
        }
      }, Constants.GAME_ENLARGED_CARD_EXTRA_INFOS_PANEL.ANIMATION.DELAY_BEFORE_START);
    }

    public static void Hide()
    {
      if (RWUtils.IsNull(instance, "76 instance") == true) return;

      instance.HideInternal();
    }

    void HideInternal()
    {
      // The tweens, the pending timer and the ability arrow are stopped only when the game
      // instance's transform is valid, but the panel is moved out of view in either case.
      var parent_ = GameManager.GetRealGameInstance().GetTransform();
      if (RWUtils.IsValid(parent_, "106 parent_") == true)
      {
        if (RWUtils.IsValid(_tweenPosition, "108 _tweenPosition") == true)
        {
          RWUtils.Stop(_tweenPosition);
        }

        if (RWUtils.IsValid(_tweenScale, "113 _tweenScale") == true)
        {
          RWUtils.Stop(_tweenScale);
        }

        RWUtils.Stop(_timerCoroutine, this);

        GrantedAbilityPresentorArrowForEnlargedCard.Hide();
      }

      transform.position = Constants.OUT_OF_VIEW;
    }

    #endregion EVENTS - Position Panel

  }

}
