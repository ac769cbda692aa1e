using System.Collections;
using UnityEngine;

/// <summary>
/// Sits on a pooled effect: its particle systems start _delay seconds after Restart and stop
/// _duration seconds later (never, when _duration is not positive). EffectInstance restarts it
/// every time the pooled effect is used again.
/// </summary>
public class TimedEmit : MonoBehaviour
{
    [SerializeField] private float _delay = 0f;
    [SerializeField] private float _duration = 0f;

    Coroutine _coroutine;

    public void Restart()
    {
        if (_coroutine != null)
        {
            StopCoroutine(_coroutine);
        }
        RWUtils.Emit(gameObject, false);
        _coroutine = StartCoroutine(EmitCoroutine());
    }

    IEnumerator EmitCoroutine()
    {
        if (_delay > 0f)
        {
            yield return CoroutinesYieldsCollection.GetForDuration(_delay);
        }
        RWUtils.Emit(gameObject, true);
        if (_duration > 0f)
        {
            yield return CoroutinesYieldsCollection.GetForDuration(_duration);
            RWUtils.Emit(gameObject, false);
        }
        _coroutine = null;
    }
}
