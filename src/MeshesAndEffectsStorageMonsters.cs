/*
 * Inspector-assigned frame meshes, normal and hover, for a chosen Monsters card.
 */
using UnityEngine;

public class MeshesAndEffectsStorageMonsters : MonoBehaviour {
	public Mesh ChosenCard_Frame_Monsters;
	public Mesh ChosenCard_Frame_Monsters_Hover;
}
