/*
 * Inspector-assigned frame meshes, normal and hover, for a chosen Mercenaries card.
 */
using UnityEngine;

public class MeshesAndEffectsStorageMercenaries : MonoBehaviour {
	public Mesh ChosenCard_Frame_Mercenaries;
	public Mesh ChosenCard_Frame_Mercenaries_Hover;
}
