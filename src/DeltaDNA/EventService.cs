/*
 * Declares a callback that takes a response string, a status code and an error string.
 */
using UnityEngine;

namespace DeltaDNA
{
	public delegate void EngageResponse(string response, int statusCode, string error);
}
