using System;
using System.Collections;
using TMPro;
using UnityEngine;

/// <summary>
/// Shows an amount (gold, runes) in its text. The amount can be set at once or counted up or down
/// to a new value over a duration.
/// </summary>
public abstract class AmountDisplayBase : MonoBehaviour
{
    [SerializeField]
    protected TextMeshPro _textMesh_amount;

    private long _amount;
    private Coroutine _animation;

    private TextMeshPro TextMeshAmount
    {
        get
        {
            if (_textMesh_amount == null)
            {
                _textMesh_amount = GetComponentInChildren<TextMeshPro>();
            }
            return _textMesh_amount;
        }
    }

    protected void SetAmountInternal(long amount_)
    {
        StopAnimation();
        SetText(amount_);
    }

    /// <summary>
    /// Counts from the amount shown to amount_ over duration_ seconds; onFinish_ runs at the end.
    /// </summary>
    protected void AnimateToAmountInternal(long amount_, float duration_ = 1f, Action onFinish_ = null)
    {
        StopAnimation();
        if (!gameObject.activeInHierarchy || duration_ <= 0f)
        {
            SetText(amount_);
            RWUtils.Run(onFinish_);
            return;
        }
        _animation = StartCoroutine(Animate(_amount, amount_, duration_, onFinish_));
    }

    private IEnumerator Animate(long from_, long to_, float duration_, Action onFinish_)
    {
        float time_ = 0f;
        while (time_ < duration_)
        {
            time_ += Time.deltaTime;
            float factor_ = Mathf.Clamp01(time_ / duration_);
            SetText(from_ + (long)Math.Round((to_ - from_) * (double)factor_));
            yield return null;
        }
        SetText(to_);
        _animation = null;
        RWUtils.Run(onFinish_);
    }

    private void StopAnimation()
    {
        if (_animation != null)
        {
            StopCoroutine(_animation);
            _animation = null;
        }
    }

    private void SetText(long amount_)
    {
        _amount = amount_;
        if (TextMeshAmount != null)
        {
            TextMeshAmount.text = amount_.ToString();
        }
    }

    protected void ShowInternal(bool bShow_)
    {
        gameObject.SetActive(bShow_);
    }
}
