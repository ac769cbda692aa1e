using UnityEngine;

/// <summary>
/// The place where a message from the server is shown on a button (ZalteNiaSparksManager keeps
/// one in its scene).
/// </summary>
public class ServerMessage : MonoBehaviour
{
}
