/*
 * A component with only a public alive flag and no behaviour.
 */
using UnityEngine;

public class BattleFieldGlowController : MonoBehaviour
{
    public bool alive;
}
