using System.Collections;
using UnityEngine;

namespace ZalteNia
{
    /// <summary>
    /// The effect that carries something away from a card (a stolen card, a card sent back to the
    /// deck): once given a destination it leaves its card, flies there in world space, and is
    /// destroyed a moment after it arrives.
    /// </summary>
    public class BurglarScript : MonoBehaviour
    {
        #region Fields
        [SerializeField] private float _flyDuration = 0.8f;
        [SerializeField] private float _destroyAfterArrival = 1f;

        private Coroutine _flyCoroutine;
        #endregion

        #region Methods
        public void SetDestination(Vector3 destination_)
        {
            Fly(destination_);
        }

        /// <summary>
        /// Turns the effect to angle_ (degrees around z) so that it faces its way, then flies.
        /// </summary>
        public void SetDestinationWithRotation(Vector3 destination_, float angle_)
        {
            transform.rotation = Quaternion.Euler(0f, 0f, angle_);
            Fly(destination_);
        }

        private void Fly(Vector3 destination_)
        {
            // Leaves the card's hierarchy, keeping its world position.
            transform.SetParent(null, true);

            RWUtils.Stop(_flyCoroutine, this);
            _flyCoroutine = StartCoroutine(FlyCoroutine(destination_));
        }

        private IEnumerator FlyCoroutine(Vector3 destination_)
        {
            Vector3 from_ = transform.position;

            float time_ = 0f;
            while (time_ < _flyDuration)
            {
                time_ += Time.deltaTime;
                transform.position = Vector3.Lerp(from_, destination_, Mathf.SmoothStep(0f, 1f, time_ / _flyDuration));
                yield return null;
            }

            transform.position = destination_;
            _flyCoroutine = null;

            Destroy(gameObject, _destroyAfterArrival);
        }
        #endregion
    }
}
