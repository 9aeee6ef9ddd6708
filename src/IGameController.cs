/*
 * Contract called when the server waits to close, receiving an onGameIdle callback to invoke.
 */
using UnityEngine;

public interface IGameController
{
	void OnServerWaitClose(System.Action onGameIdle);
}
