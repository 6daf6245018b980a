/*
 * Component of the player's jumping-jack pose. Player1 keeps references to it (polichinelo and
 * teste) but calls none of its members; the pose itself runs through Player1's animator.
 */
using UnityEngine;

public class Polichinelo : MonoBehaviour {

}
