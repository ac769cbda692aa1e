/*
 * Holds one sprite whose visibility the static Show toggles; LogInButton uses it to cover the
 * mobile screen during automatic login. With no instance, Show logs an error and does nothing.
 */
using UnityEngine;

public class LoginSceneBlackBackground : MonoBehaviour
{
    private SpriteRenderer _sprite;

    private static LoginSceneBlackBackground instance;

    private void Awake()
    {
        this._sprite = base.GetComponent<SpriteRenderer>();
        LoginSceneBlackBackground.instance = this;
    }

    public static void Show(bool bShow_)
    {
        if (LoginSceneBlackBackground.instance == null)
        {
            RWDebug.LogError("LoginSceneBlackBackground.Show: instance is null!");
            return;
        }
        LoginSceneBlackBackground.instance._sprite.enabled = bShow_;
    }
}
