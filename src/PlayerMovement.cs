/*
 * Holds only a flag that marks the player as frozen.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    //玩家是否被冻结
    public bool playerFreeze;
}
