/*
 * A MonoBehaviour with no members; Scenes puts one on each of three stars.
 */
using UnityEngine;

public class ShowMe : MonoBehaviour {
}
