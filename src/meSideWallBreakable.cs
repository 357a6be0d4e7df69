/*
 * Empty component with no members of its own.
 */
using UnityEngine;

public class meSideWallBreakable : MonoBehaviour
{
    #region DECLARING VARIABLE
    #endregion
}
