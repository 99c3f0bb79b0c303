/*
 * Four movement directions; Facing_Up is 0 and the rest follow in order.
 */
using UnityEngine;

public enum PlayerFacing
{
	Facing_Up =0,
	Facing_Down,
	Facing_Left,
	Facing_Right
}
