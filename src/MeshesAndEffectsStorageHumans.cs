/*
 * Inspector-assigned frame meshes, normal and hover, for a chosen Humans card.
 */
using UnityEngine;

public class MeshesAndEffectsStorageHumans : MonoBehaviour {
	public Mesh ChosenCard_Frame_Humans;
	public Mesh ChosenCard_Frame_Humans_Hover;
}
