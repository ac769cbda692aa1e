/*
 * Shows the crafting onboarding message panel at a fixed depth and queues a caller action for when
 * it hides; clicks on its back collider do nothing.
 */
using UnityEngine;

namespace DeckBuilder
{
    public class CollectRunesForCraftingOnBoardingMessage : MenuPanelSingleton<CollectRunesForCraftingOnBoardingMessage>
    {
        public static void Show(System.Action onHideFinish_ = null)
        {
            ShowProtectedStatic(RWAssetBundle.Type.None);

            if (RWUtils.IsNull(_instance))
            {
                // If no instance exists after showing, the action runs immediately, so the
                // caller's sequence still continues.
                RWUtils.Run(onHideFinish_);
                return;
            }

            _instance.AddToNextOnHideFinish(onHideFinish_);
        }

        protected override Vector3 GetShowPosition()
        {
            return new Vector3(0f, 0f, 34f);
        }

        protected override void OnBackClickColliderClick()
        {
            return;
        }
    }
}
