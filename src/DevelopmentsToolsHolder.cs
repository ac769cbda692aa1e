/*
 * Debug builds keep this object across scene loads and refresh its inspector-visible onboarding
 * status after each load; other builds destroy it during Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DevelopmentsToolsHolder : MonoBehaviour
{

    [SerializeField]
    private Constants.UserOnBoardingStatus _onboardingStatus;

    void Awake()
    {
        if (RWDebug.IsDebug)
        {
            DontDestroyOnLoad(gameObject);

            SceneManager.sceneLoaded += (x, y) => 
            {
                // Skips the refresh when no profile data exists, so the last status stays shown.
                if(UserProfile.CurrentData != null)
                {
                    _onboardingStatus = UserProfile.OnBoardingStatus;
                }
            };
        }
        else
        {
            Destroy(gameObject);
        }
    }
}
