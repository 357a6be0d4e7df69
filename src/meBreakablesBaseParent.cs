/*
 * Holds inspector-assigned sprites for breakable bases, including an array of cracked sprites.
 */
using UnityEngine;

public class meBreakablesBaseParent : MonoBehaviour
{
    public Sprite oneHitBaseBreakable_Sprite, twoHitBaseBreakable_Sprite, unBreakableBase_Sprite;

    public Sprite[] crackedBaseBreakable_Sprite;
}
