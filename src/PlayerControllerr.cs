/*
 * A MonoBehaviour with no members; Scenes puts it on "Player Controller".
 */
using UnityEngine;

public class PlayerControllerr : MonoBehaviour {
}
