using Stores;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Has no members; attaching it adds no behaviour.
/// </summary>
public class ResolutionSnapper : MonoBehaviour
{
}
