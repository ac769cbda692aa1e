/*
 * Inspector-assigned frame meshes, normal and hover, for a chosen Nature card.
 */
using UnityEngine;

public class MeshesAndEffectsStorageNature : MonoBehaviour {
	public Mesh ChosenCard_Frame_Nature;
	public Mesh ChosenCard_Frame_Nature_Hover;
}
