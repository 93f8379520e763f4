using UnityEngine;

/// <summary>
/// Declared by npc_player_flight1 and never used there.
/// </summary>
[System.Serializable]
public class Seagull : MonoBehaviour
{
}
