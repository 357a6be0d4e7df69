/*
 * Two debug toggles: each button flips a stored flag and, a tenth of a second later via Invoke,
 * applies it as the active state of its object.
 */
using UnityEngine;


public class meDebugAndCheat : MonoBehaviour
{
    #region DECLARING VARIABLE
    public GameObject togglablParent;
    public GameObject instruciton;


    private bool toggleParent;
    private bool toggleInstruction;

    #endregion

    #region BUTTON ACTION
    public void ToggleParent()
    {
        toggleParent = !toggleParent;
        // Invoke finds the method by name, so it must match exactly; the flag is read when the
        // call fires, so two presses within 0.1 s cancel out.
        Invoke("ToggleTogglableParent", 0.1f);
    }
    public void ToggleInstruction()
    {
        toggleInstruction = !toggleInstruction;
        Invoke("ToggleInstructionObj", 0.1f);
    }
    #endregion

    #region ON INPUT ACTION
    #endregion

    #region ON ACTION
    void ToggleTogglableParent()
    {
        togglablParent.SetActive(toggleParent);
    }
    void ToggleInstructionObj()
    {
        instruciton.SetActive(toggleInstruction);
    }
    #endregion

    #region ENUMERATORS
    #endregion
}
