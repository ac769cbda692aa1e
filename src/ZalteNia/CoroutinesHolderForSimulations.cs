/*
 * A MonoBehaviour with no members of its own, usable as a GameObject component.
 */
using UnityEngine;

namespace ZalteNia
{
    public class CoroutinesHolderForSimulations : MonoBehaviour
    {
    }
}
