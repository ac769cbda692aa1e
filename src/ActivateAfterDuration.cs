/*
 * Waits _duration seconds after the component starts, then activates _gameObject, doing nothing if
 * that reference is null when the wait ends.
 */
using System.Collections;
using UnityEngine;

public class ActivateAfterDuration : MonoBehaviour
{
    [SerializeField]
    private float _duration;
    [SerializeField]
    private GameObject _gameObject;

    private IEnumerator Start()
    {
        yield return new WaitForSeconds(_duration);

        if (RWUtils.IsNull(_gameObject, "1"))
        {
            yield break;
        }

        _gameObject.SetActive(true);
    }
}
