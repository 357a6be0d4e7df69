/*
 * Only holds a public reference to a player animation controller.
 */
using UnityEngine;


public class meParachuteAreaController : MonoBehaviour
{
    #region DECLARING VARIABLE
    public mePlayerAnimationController plAnimationController;
    #endregion
}
