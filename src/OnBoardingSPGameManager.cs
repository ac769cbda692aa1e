/*
 * Holds a global static onboarding flag, which ResetStaticVariables sets back to false.
 */
using UnityEngine;

public class OnBoardingSPGameManager : MonoBehaviour
{
    public static bool IsOnboarding;

    public static void ResetStaticVariables()
    {
        IsOnboarding = false;
    }
}
