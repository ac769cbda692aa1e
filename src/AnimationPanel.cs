using System;
using System.Collections.Generic;

/// <summary>
/// The animated pop-up panels (menu panels) as a whole: whether any is shown, and closing all of
/// them before something else is shown.
/// </summary>
public static class AnimationPanel
{
    public static bool GetAreAnyVisibles()
    {
        return MenuPanel.GetAllVisible().Count > 0;
    }

    /// <summary>
    /// Hides every shown panel; onFinish_ runs once the last has hidden (at once when none is
    /// shown).
    /// </summary>
    public static void CloseAllVisibles(Action onFinish_)
    {
        List<MenuPanel> visibles_ = MenuPanel.GetAllVisible();
        if (visibles_.Count == 0)
        {
            RWUtils.Run(onFinish_);
            return;
        }
        int left_ = visibles_.Count;
        foreach (MenuPanel panel_ in visibles_)
        {
            panel_.ShowAnimate(false, () =>
            {
                left_--;
                if (left_ == 0)
                {
                    RWUtils.Run(onFinish_);
                }
            });
        }
    }
}
