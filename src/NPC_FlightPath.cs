using UnityEngine;

/// <summary>
/// Offset from the attack route that npc_player_flight1 flies toward.
/// </summary>
[System.Serializable]
public class NPC_FlightPath : MonoBehaviour
{
	public Vector3 offset;
}
