/*
 * Opens or closes the salvage-all screen and shows how many runes salvage-all would yield. While
 * InCalculation is set, clicks are ignored. UpdateSalvageAllRunesAmount clears it, enables the
 * button only for a positive amount, and mirrors the glow on this button and the crafting-mode
 * entry button.
 */
using UnityEngine;
using TMPro;
using DeckBuilder;

public class SalvageAllOpenButton : Button3DBase, IRWAutoTester
{
    [SerializeField]
    private GameObject _glow;
    [SerializeField]
    private TextMeshPro salvageAllRunesAmountText;

    public static SalvageAllOpenButton Instance;

    /// <summary>
    /// Starts true, so clicks are ignored until the first UpdateSalvageAllRunesAmount call. The
    /// field alone does not change the visual state.
    /// </summary>
    private bool inCalculation = true;

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    protected override void Start()
    {
        base.Start();
        // Start shows whatever amount the manager holds at that moment.
        int salvageAllAmount_ = DeckBuilderManager.SalvageAllRunes;
        _glow.SetActiveWithLog(salvageAllAmount_ > 0, "25");
        salvageAllRunesAmountText.RWSetText(salvageAllAmount_, "26");
    }

    public bool InCalculation
    {
        get{
            return inCalculation;
        }
        set{
            inCalculation = value;
            if(inCalculation)
            {
                SetState(State.Disabled);
            }
            else
            {
                SetState(State.Normal);
            }
        }
    }

    public void UpdateSalvageAllRunesAmount()
    {
        // The setter sets Normal. The SetState below then overrides it to Disabled when the amount
        // is 0.
        InCalculation = false;
        int salvageAllAmount_ = DeckBuilderManager.SalvageAllRunes;
        salvageAllRunesAmountText.RWSetText(salvageAllAmount_, "35");
        
        bool bSalvageAllAmountGreaterThanZero = salvageAllAmount_ > 0;
        EnterCraftingModeButton.ShowGlow(bSalvageAllAmountGreaterThanZero);
        _glow.SetActiveWithLog(bSalvageAllAmountGreaterThanZero, "53");
        SetState(bSalvageAllAmountGreaterThanZero ? State.Normal : State.Disabled);
    }

    void OnClick()
    {
        // Checks go through the static Instance, not this object.
        if (Instance.inCalculation)
        {
            return;
        }
        if(Instance.CurrentState == State.Disabled)
        {
            return;
        }

        // Toggles the done-button mode and the screen together, so repeated clicks keep them in
        // step.
        DeckBuilder.DoneCraftingModeButton.ToggleMode();
        SalvageAllScreen.ToggleShow();
    }

}
