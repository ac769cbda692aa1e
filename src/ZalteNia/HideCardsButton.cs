/*
 * Toggles revealed cards in the shared middle grid or in both players' middle grids. Show records
 * the target, places the parent, registers with the enlarged-card camera and enables the click
 * blocker on the EnlargedCard layer; Hide reverses each step. Each click reads the current
 * visibility, flips it, and updates the sound, the label, the blocker and the grids to match.
 */
using ZalteNia;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace ZalteNia
{
public class HideCardsButton : Button3DBase
{
    public enum Target
    {
        MiddleGrid,
        UserMiddleGrids,
        /// <summary>
        /// Cards shown to both players sit in the shared middle grid; cards shown for one player
        /// (the opponent's view) sit in the players' own middle grids.
        /// </summary>
        Both = MiddleGrid,
        /// <summary>
        /// Both shares MiddleGrid's value and Opponent shares UserMiddleGrids', so the switches
        /// below route them to those cases.
        /// </summary>
        Opponent = UserMiddleGrids,
    }
    
    private static HideCardsButton instance;
    
    [SerializeField] private TextMeshPro textMesh_label;
    [SerializeField] private Transform _parent;
    [SerializeField] private AudioClip _showClickSound;
    [SerializeField] private AudioClip _hideClickSound;
    private Target _currentTarget;

    /// <summary>
    /// Captured from the parent in Awake and restored by each Show, since Hide moves the parent's
    /// world position out of view.
    /// </summary>
    private Vector3 _defaultPosition = Vector3.zero;

    /// <summary>
    /// True while the instance exists and its GameObject is active.
    /// </summary>
    public static bool IsVisible => instance && RWUtils.GetIsActiveSafe(instance.gameObject);

    protected override void Awake()
    {
        base.Awake();
        instance = this;
        
        if(RWUtils.IsValid(_parent, "34"))
            _defaultPosition = _parent.localPosition;
    }

    protected override void Start()
    {
        base.Start();
        Hide();
    }

    public static void Show(Target target_)
    {
        if (RWUtils.IsNull(instance, "44")) return;
        instance.ShowInternal(target_);
    }
    
    private void ShowInternal(Target target_)
    {
        if (RWUtils.IsNull(_parent, "54")) return;
        
        EnlargedCardCamera.AddGameObject(gameObject);
        _currentTarget = target_;
        switch (target_)
        {
            case Target.MiddleGrid:
                _parent.localPosition = _defaultPosition;
                break;
            case Target.UserMiddleGrids:
                _parent.localPosition = _defaultPosition;
                // For user grids the parent sits 445 units to the right of its default spot.
                _parent.localPosition += Vector3.right * 445f;
                break;
        }
        
        ClickBlocker.EnableWithDifferentLayer("EnlargedCard");
        
        ShowImplement(true);
    }
    
    public static void Hide()
    {
        if (RWUtils.IsNull(instance, "74")) return;
        instance.HideInternal();
    }
    
    private void HideInternal()
    {
        EnlargedCardCamera.RemoveGameObject(instance.gameObject);
        if(RWUtils.IsValid(_parent, "81"))
            _parent.position = Constants.OUT_OF_VIEW;
        ShowImplement(false);
        
        ClickBlocker.DisableAndRestoreDefaultLayer();
    }

    /// <summary>
    /// Runs the same toggle as a click on the button.
    /// </summary>
    public static void ClickMe()
    {
        if (RWUtils.IsNull(instance, "94")) return;
        instance.OnClick();
    }

    private void OnClick()
    {
        switch (_currentTarget)
        {
            case Target.MiddleGrid:
                GameMiddleGrid middleGrid_ = GameManager.GetRealGameMiddleGrid();
                
                // Stays false when the grid is invalid, so the click hides: the label reads "Show"
                // and the blocker is turned off.
                bool bShowNext_ = false; 
                if (RWUtils.IsValid(middleGrid_, "85 middleGrid_"))
                {                
                    bShowNext_ = !middleGrid_.IsVisible;
                }
             
                PlayClickShow(bShowNext_);

                if (RWUtils.IsValid(textMesh_label, "92 textMesh_label"))
                {
                    // The label names the next action: while the cards are shown it reads "Hide".
                    textMesh_label.text = !bShowNext_ 
                        ? "Show"
                        : "Hide";
                }

                // The blocker stays enabled only while the cards are shown.
                ClickBlocker.Enabled = bShowNext_;
                if (RWUtils.IsValid(middleGrid_, "95 middleGrid_"))
                {
                    middleGrid_.Show(bShowNext_);
                }
                break;
            
            case Target.UserMiddleGrids:

                UserMiddleGrid userMiddleGrid1_ = OwnerTools.GetMiddleGridMB(UserObject.Owner.Player1);
                UserMiddleGrid userMiddleGrid2_ = OwnerTools.GetMiddleGridMB(UserObject.Owner.Player2);
               
                bShowNext_ = false;
                
                if (RWUtils.IsValid(userMiddleGrid1_, "128"))
                {
                    // Player 1's grid decides the new state, and player 2's grid follows it.
                    bShowNext_ = !userMiddleGrid1_.IsVisible;
                }

                PlayClickShow(bShowNext_);

                if (RWUtils.IsValid(textMesh_label, "132"))
                {
                    textMesh_label.text = !bShowNext_ 
                        ? "Show"
                        : "Hide";
                }

                ClickBlocker.Enabled = bShowNext_;
                if (RWUtils.IsValid(userMiddleGrid1_, "142"))
                {
                    userMiddleGrid1_.Show(bShowNext_);
                }

                if (RWUtils.IsValid(userMiddleGrid2_, "143"))
                {
                    userMiddleGrid2_.Show(bShowNext_);
                }
                break;
        }
    }
    
    private void PlayClickShow(bool bShow_)
    {
        // The show sound plays when revealing, the hide sound when hiding.
        SoundsManager.Play(
                    !bShow_ 
                        ? _hideClickSound 
                        : _showClickSound);
    }
}
}
