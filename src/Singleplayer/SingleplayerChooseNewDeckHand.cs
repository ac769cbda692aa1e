/*
 * Keeps one static instance: Awake registers it, Show creates one through StorageManager only when
 * none exists, and Hide deactivates the serialized _hand object when an instance is present.
 */
namespace Singleplayer
{
  using UnityEngine;

  public class SingleplayerChooseNewDeckHand : MonoBehaviour
  {
    [SerializeField]
    private GameObject _hand;

    private static SingleplayerChooseNewDeckHand instance;

    private void Awake()
    {
      instance = this;
    }

    public static void Show()
    {
      if (instance == null)
      {
        instance = StorageManager.CreateGenericMultiPlatform<SingleplayerChooseNewDeckHand>();
      }
    }

    public static void Hide()
    {
      if (RWUtils.IsNull(instance, "1"))
      {
        return;
      }

      RWUtils.SetActiveWithLog(instance._hand, false, "25");
    }
  }
}
