/*
 * The jetpack upgrade panel: after the base Start redraws all power-ups, it passes the saved
 * jetpack level to InitSetup.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIJetpack : UIPowerUp
{
    meSaveData saveData;

    public override void Start()
    {
        base.Start();
        saveData = meSaveData.Instance;

        InitSetup(saveData.jetpackPowerupLevel);
    }

    //init setup
    public override void InitSetup(int level_)
    {
        base.InitSetup(level_);
    }
}
