/*
 * Keeps this object across scene loads only when the main camera's aspect differs from 16:9 by at
 * least one percent; for example, 4:3 differs by 25%.
 */
using UnityEngine;

public class BlackBackgroundCamera : MonoBehaviour
{
    private void Awake()
    {
        var targetaspect = 16.0f / 9.0f;
        float fScreenAspectRation = Camera.main.aspect;

        float fPertencageOfDiffrence = (Mathf.Abs(targetaspect - fScreenAspectRation)) / (targetaspect);

        if (fPertencageOfDiffrence < 0.01)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
    }
}
