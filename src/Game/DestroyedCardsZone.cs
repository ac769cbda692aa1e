/*
 * Drop zone that publishes itself through a static field.
 */
using UnityEngine;

namespace Game
{
	public class DestroyedCardsZone : DropZone, IDestroyedCardsZone, IDropZone, IUserObject
	{
		public static DestroyedCardsZone Instance;

		protected override void Awake()
		{
			base.Awake();
			// Each later-awakened instance replaces the previous one.
			Instance = this;
		}
	}
}
