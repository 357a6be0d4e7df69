/*
 * Holds inspector references to a player and a set of helmet effect names, plus a debug flag.
 * HelmetRelatedVfx groups one name string for each helmet type.
 */
using UnityEngine;

public class meHeadHitTriggerOnlyForBreakables : MonoBehaviour
{
    [SerializeField]
    private mePlayer player;
    [SerializeField]
    private HelmetRelatedVfx helmetRelatedVfxNames;
    public bool showDebug = false;

}

[System.Serializable]
public class HelmetRelatedVfx
{
    public string normalHelmetVfxName;
    public string waterMelonHelmetVfxName;
    public string cricketHelmetVfxName;
    public string technoHelmetVfxName;
    public string advanceHelmetVfxName;
    public string yamrajHelmetVfxName;

}
