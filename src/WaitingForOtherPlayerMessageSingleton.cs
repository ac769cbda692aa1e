/*
 * Gives a notification an optional countdown. OnShowProtected hides the timer text when the limit
 * is negative. Otherwise it starts a coroutine that writes the seconds left, once a second, down
 * to 0. Only one countdown runs at a time: starting a new one or hiding stops the old one.
 */
using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// "Waiting for the other player" notification. With a time limit it counts the seconds left down
/// on its timer text, once a second, until 0 or until it hides.
/// </summary>
public abstract class WaitingForOtherPlayerMessageSingleton<T> : TweenNotificationSingleton<T> where T : WaitingForOtherPlayerMessageSingleton<T>
{
    [SerializeField]
    protected TextMeshPro _textMesh_timer;

    private Coroutine _timerCoroutine;

    protected override void OnShowProtected(int timeLimit_)
    {
        StopTimer();
        if (_textMesh_timer != null)
        {
            _textMesh_timer.gameObject.SetActive(timeLimit_ >= 0);
        }
        if (timeLimit_ >= 0)
        {
            // The object is activated first because Unity cannot start a coroutine on an inactive
            // GameObject.
            gameObject.SetActive(true);
            _timerCoroutine = StartCoroutine(CountDown(timeLimit_));
        }
    }

    protected override void OnAfterHide()
    {
        base.OnAfterHide();
        StopTimer();
    }

    private void StopTimer()
    {
        if (_timerCoroutine != null)
        {
            StopCoroutine(_timerCoroutine);
            _timerCoroutine = null;
        }
    }

    private IEnumerator CountDown(int seconds_)
    {
        // A limit of 3 shows 3, 2, 1, 0 over three seconds. A limit of 0 shows 0 and ends at once.
        while (true)
        {
            SetTimeLeft(seconds_);
            if (seconds_ <= 0)
            {
                break;
            }
            yield return CoroutinesYieldsCollection.GetForDuration(1f);
            seconds_--;
        }
        // Clearing the handle at the natural end lets StopTimer skip a coroutine that has already
        // finished.
        _timerCoroutine = null;
    }

    private void SetTimeLeft(int seconds_)
    {
        if (_textMesh_timer == null)
        {
            return;
        }
        _textMesh_timer.text = Mathf.Max(seconds_, 0).ToString();
    }
}
