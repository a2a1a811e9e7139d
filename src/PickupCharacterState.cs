/*
 * Lists five pickup character movement states with fixed values, from Idle (0) to Jumping (4).
 */
using UnityEngine;

public enum PickupCharacterState
{
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}
