/*
 * Deactivates its own GameObject at Start when RWUtils.IsBazaar is true.
 */
using UnityEngine;

public class DisableIfBazaar : MonoBehaviour
{
#region Init
    void Start()
    {
        if (RWUtils.IsBazaar)
        {
            gameObject.SetActive(false);
        }
    }
#endregion
}
