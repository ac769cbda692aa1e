/*
 * Drives one static tween panel: Show creates it through StorageManager when missing and starts
 * the show animation on the next frame, Hide animates it out, and the show position is fixed.
 */
using UnityEngine;

public class SingleplayerChooseNewDeckMessage : TweenPanel
{
  private static SingleplayerChooseNewDeckMessage instance;
  
  public static void Show()
  {
    if (instance == null)
    {
      instance = StorageManager.CreateGenericMultiPlatform<SingleplayerChooseNewDeckMessage>();
    }
    if (RWUtils.IsNull(instance, "1"))
    {
      return;
    }
    RWUtils.ExecuteNextFrame(delegate
    {
      instance.ShowAnimate(true);
    });
  }

  public static void Hide()
  {
    if (RWUtils.IsNull(instance, "1"))
    {
      return;
    }

    instance.ShowAnimate(false);
  }
  
  protected override Vector3 GetShowPosition()
  {
    return new Vector3(-2f, 2f, 35f);
  }
}
