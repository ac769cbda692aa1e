/*
 * Plays or stops an hourglass animation, with sound on play, through a static instance. In
 * single-player mode the object destroys itself in Awake, so Play and Stop then only log an error.
 */
namespace Game
{
	using UnityEngine;

	public class HourGlass : MonoBehaviour {

		[SerializeField] Animator _sandAnimator = null;
		[SerializeField] Animator _bodyAnimator = null;

		AudioSource _audioSource;

		private static HourGlass instance = null;

		void Awake()
		{
			if (GameManager.BSinglePlayerMode)
			{
				Destroy(gameObject);
				return;
			}

			instance          = this;
			_audioSource      = GetComponent<AudioSource>();
		}

		public static void Play()
		{	
			if (instance == null)
			{
				RWDebug.LogError("HourGlass.Play: instance is null!");
				return;
			}

			instance.Play( true );
		}

		public static void Stop()
		{	
			if (instance == null)
			{
				RWDebug.LogError("HourGlass.Stop: instance is null!");
				return;
			}

			instance.Play( false );
		}

		void Play( bool bPlay_ )
		{
			_sandAnimator.enabled = bPlay_;
			_bodyAnimator.enabled = bPlay_;

			// Rebind resets both animators on each play. Stop only disables them and leaves the
			// audio alone.
			if( bPlay_ )
			{
				_audioSource.Play();

				_sandAnimator.Rebind();
				_bodyAnimator.Rebind();
			}
		}
	}
}
