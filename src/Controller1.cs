/*
 * A MonoBehaviour with no members; Scenes puts one on each opponent.
 */
using UnityEngine;

public class Controller1 : MonoBehaviour {
}
