/*
 * Power-up UI entry: after the base Start, reads the extra lives level from the save-data
 * singleton and passes it to InitSetup, which defers entirely to UIPowerUp.
 */
using UnityEngine;

public class UIExtraLives : UIPowerUp
{
    #region DECLARING VARIABLE
    meSaveData saveData;
    #endregion
    #region START UPDATE
    public override void Start()
    {
        base.Start();
        saveData = meSaveData.Instance;
        InitSetup(saveData.extralivesPowerupLevel);
    }
    #endregion
    #region ON INPUT YIELD ACTION
    public override void InitSetup(int level_)
    {
        base.InitSetup(level_);
    }
    #endregion
    #region ENUMERATORS
    #endregion
}
