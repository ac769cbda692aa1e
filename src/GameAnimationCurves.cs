using UnityEngine;

public class GameAnimationCurves : AnimationCurves {
    /// <summary>
    /// Assigned in Awake, so it stays null until an instance wakes; each later instance overwrites
    /// it.
    /// </summary>
    public static GameAnimationCurves Instance { get; private set; }

    public AnimationCurve ReturnToHand; //cards go back to hand
    public AnimationCurve EnlargeOnBattleField;
    public AnimationCurve ClickCardInGraveyard; 

    void Awake() 
    {
        Instance = this;
    }

}
