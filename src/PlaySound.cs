/*
 * A MonoBehaviour with no members; Scenes puts one on every racer but the player.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {
}
