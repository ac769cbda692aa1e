/*
 * In game scenes, adds its GameObject to the proper camera layer list on start, again one frame
 * later, and removes it on destroy; elsewhere the component destroys itself.
 */
using System.Collections;
using UnityEngine;

namespace Game
{
    public class VFXCameraLayerActivator : MonoBehaviour
    {

        private IEnumerator Start()
        {
            if (!SceneInfo.InGame)
            {
                Destroy(this);
                yield break;
            }

            AddMe();

            yield return null;

            AddMe();
        }

        private void OnDestroy()
        {
            RemoveMe();
        }

        private void AddMe()
        {
            RWUtils.AddToProperCameraLayerList(gameObject);
        }

        private void RemoveMe()
        {
            RWUtils.RemoveFromCurrentLayerCameraLayerList(gameObject);
        }
    }
}
