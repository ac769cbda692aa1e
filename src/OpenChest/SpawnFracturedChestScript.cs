using UnityEngine;

namespace OpenChest
{
    /// <summary>
    /// On the opening chest's animation: puts the broken chest in its place when the chest bursts,
    /// and fades out the glow that lit the opening.
    /// </summary>
    public class SpawnFracturedChestScript : MonoBehaviour
    {
        [SerializeField]
        private GameObject _fracturedChestPrefab;
        [SerializeField]
        private SpriteRenderer _bloom;
        [SerializeField]
        private float _fracturedChestLifetime = 3f;
        [SerializeField]
        private float _bloomFadeDuration = 0.5f;

        /// <summary>
        /// The broken chest appears where the chest stands and is removed after its lifetime.
        /// </summary>
        public void SpawnFracturedChest()
        {
            if (RWUtils.IsNull(_fracturedChestPrefab, "SpawnFracturedChestScript _fracturedChestPrefab"))
            {
                return;
            }
            GameObject fractured_ = Instantiate(_fracturedChestPrefab, transform.position, transform.rotation);
            Destroy(fractured_, _fracturedChestLifetime);
        }

        public void DecreaseBloom()
        {
            if (RWUtils.IsNull(_bloom, "SpawnFracturedChestScript _bloom"))
            {
                return;
            }
            _bloom.FadeOut(MBInstance.Instance, _bloomFadeDuration);
        }
    }
}
