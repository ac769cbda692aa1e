/*
 * Unity component holding a serialized integer ID and an inspector context-menu command named for
 * finding a game card.
 */
using UnityEngine;

public class ObjectsFinder : MonoBehaviour
{
	[SerializeField] private int _uniqueID;

	[ContextMenu("Find GameCard With UniqueID")]
	private void FindGameCardWithUniqueID()
	{
		
    }
}
