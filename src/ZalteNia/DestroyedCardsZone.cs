/*
 * Scene zone for destroyed cards that publishes itself as Instance on Awake.
 */
using UnityEngine;

namespace ZalteNia {
public class DestroyedCardsZone : DropZone, IDestroyedCardsZone {
	public static DestroyedCardsZone Instance;

	protected override void Awake() {
		base.Awake();
		Instance = this;
	}	
}
}
