/*
 * The shield upgrade panel: after the base Start redraws all power-ups, it passes the saved shield
 * level to InitSetup.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIShield : UIPowerUp
{
    meSaveData saveData;

    public override void Start()
    {
        base.Start();
        saveData = meSaveData.Instance;

        InitSetup(saveData.shieldPowerupLevel);
    }

    //init setup
    public override void InitSetup(int level_)
    {
        base.InitSetup(level_);
    }
}
