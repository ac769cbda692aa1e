using System.Collections;
using TMPro;
using UnityEngine;
using ZalteNia;

/// <summary>
/// The coin toss that decides who plays first: the coin spins, lands on the side of the player
/// who begins and says so, then hides and the first round starts.
/// </summary>
public class CoinTossing : TweenNotification
{
    private const float SPIN_DURATION = 1.5f;
    private const float RESULT_DURATION = 1.5f;
    private const float SPIN_DEGREES_PER_SECOND = 720f;
    private static readonly Vector3 POSITION = new Vector3(0f, 0f, 30f);

    [SerializeField]
    private Transform _coin;
    [SerializeField]
    private TextMeshPro _textMesh_result;

    private static CoinTossing instance;

    private Coroutine _tossCoroutine;

    protected override void Awake()
    {
        base.Awake();
        instance = this;
        if (_coin == null)
        {
            _coin = transform;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        if (instance == this)
        {
            instance = null;
        }
    }

    /// <summary>
    /// Tosses the coin for firstPlayer_; the first round starts when the toss has hidden. Without
    /// a coin in the scene the round starts at once.
    /// </summary>
    public static void Toss(UserObject.Owner firstPlayer_)
    {
        if (instance == null)
        {
            RWDebug.LogWarning("CoinTossing.Toss: no coin, the round starts at once");
            RWUtils.GManager.StartNewRound();
            return;
        }
        instance.TossInternal(firstPlayer_);
    }

    public static void Hide()
    {
        if (instance == null)
        {
            return;
        }
        instance.StopToss();
        instance.Hide(null, null);
    }

    public static void DestroyMe()
    {
        if (instance == null)
        {
            return;
        }
        Destroy(instance.gameObject);
    }

    private void TossInternal(UserObject.Owner firstPlayer_)
    {
        StopToss();
        if (_textMesh_result != null)
        {
            _textMesh_result.text = string.Empty;
        }
        Show(POSITION, true);
        _tossCoroutine = StartCoroutine(TossCoroutine(firstPlayer_));
    }

    private IEnumerator TossCoroutine(UserObject.Owner firstPlayer_)
    {
        float time_ = 0f;
        while (time_ < SPIN_DURATION)
        {
            time_ += Time.deltaTime;
            _coin.Rotate(0f, SPIN_DEGREES_PER_SECOND * Time.deltaTime, 0f);
            yield return null;
        }

        // Heads (0 degrees) for the local player, tails for the opponent.
        bool bMeFirst_ = firstPlayer_ == RWUtils.Me;
        _coin.localEulerAngles = new Vector3(0f, bMeFirst_ ? 0f : 180f, 0f);
        if (_textMesh_result != null)
        {
            string key_ = bMeFirst_ ? "YouGoFirst" : "OpponentGoesFirst";
            string text_ = RWUIMultilanguageManager.GetString("Scenes", "Game", key_);
            text_ = RWUtils.GetOtherStringIfNullOrEmptyForMultilanguage(text_, bMeFirst_ ? "You go first!" : "Your opponent goes first!");
            _textMesh_result.RWSetTextMultilanguage(text_, "CoinTossing result");
        }

        yield return CoroutinesYieldsCollection.GetForDuration(RESULT_DURATION);
        _tossCoroutine = null;

        Hide(null, () =>
        {
            if (!RWUtils.GManager.BGameHasEnded)
            {
                RWUtils.GManager.StartNewRound();
            }
        });
    }

    private void StopToss()
    {
        if (_tossCoroutine != null)
        {
            StopCoroutine(_tossCoroutine);
            _tossCoroutine = null;
        }
    }
}
