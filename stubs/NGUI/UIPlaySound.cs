// Replacement for NGUI (global namespace): UIPlaySound, plays its audio clip when its trigger event reaches the
// object. Audio is not played in this stand-in; the component holds the clip and the trigger.
using UnityEngine;

public class UIPlaySound : MonoBehaviour
{
    public enum Trigger
    {
        OnClick,
        OnMouseOver,
        OnMouseOut,
        OnPress,
        OnRelease
    }

    public AudioClip audioClip;
    public Trigger trigger = Trigger.OnClick;
}
