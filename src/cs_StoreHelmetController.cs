/*
 * Holds the helmet catalogue shown in the store, with each helmet's state, and can restore those
 * states from the saved player data. Each Helmet entry carries its price, required rank, texts and
 * State. fillDataLocal copies saved states onto the list by position.
 */
using Spine;
using Spine.Unity;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class cs_StoreHelmetController : MonoBehaviour
{
    [Serializable]
    public class Helmet
    {
        public enum State
        {
            Buy,
            Locked,
            Equipped,
            Purchased,
            Select
        }

        /// <summary>
        /// Static, so one value is shared by every Helmet rather than stored per entry.
        /// </summary>
        public static cs_StoreHelmetController.Helmet.State helmetState;

        public int hID;

        public cs_StoreHelmetController.Helmets type;

        public int coins;

        public int rankValue;

        public string info = string.Empty;

        public string lockedInfo = string.Empty;

        public string name = string.Empty;

        /// <summary>
        /// Starts as Locked until fillDataLocal or other code changes it.
        /// </summary>
        public cs_StoreHelmetController.Helmet.State state = cs_StoreHelmetController.Helmet.State.Locked;

        public string playerAnimationStateName;
    }

    public enum Helmets
    {
        Standard,
        Melon,
        Cricket,
        Tactical,
        Techno,
        Yamraj
    }

    public cs_StoreHelmetController.Helmets currentHelmet;

    [SerializeField]
    private UIHelmetInfo _info;

    private float _speed = 10f;

    private meGameDataManager gameDataManager;

    public List<cs_StoreHelmetController.Helmet> _helmets;

    private int index;

    public Spine.Unity.SkeletonGraphic player;

    public int[] trackleID;

    public int helmetDuration;

    private void Awake()
    {
    }

    /// <summary>
    /// Walks the saved list and copies a state only where the helmet at the same position has the
    /// same ID; entries that do not match keep their current state. _helmets needs at least as many
    /// entries as the saved list.
    /// </summary>
    public void fillDataLocal()
    {
        if (meGameManager.instance.playerData.playerHelmet != null)
        {
            for (int i = 0; i < meGameManager.instance.playerData.playerHelmet.Count; i++)
            {
                if (this._helmets[i].hID == meGameManager.instance.playerData.playerHelmet[i].helmetID)
                {
                    this._helmets[i].state = meGameManager.instance.playerData.playerHelmet[i].helmetState;
                }
            }
        }
    }
}
