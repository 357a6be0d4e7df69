/*
 * Saves and restores the player's progress as one binary file under
 * Application.persistentDataPath. Awake registers the first instance as the static singleton and
 * loads at once, and the component saves again when the app pauses or quits. Save copies helmet
 * states, power-up levels, coins, settings, mission and statistics fields from meGameManager into
 * a fresh PlayerData and serializes it with BinaryFormatter. Load deserializes through a binder
 * that limits which types the file may name, then LoadHelmetData writes the same fields back.
 * PlayerData is the serialized record, so its fields define the file.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

public class meSaveData : MonoBehaviour
{
    #region Singleton

    /// <summary>
    /// Instance reads and writes this same field, so either can replace the singleton.
    /// </summary>
    public static meSaveData _instance = null;  //Instance of the class.

    public static meSaveData Instance
    {
        get
        {
            return _instance;
        }
        set
        {
            _instance = value;
        }
    }

    #endregion Singleton  

    #region Data Variables

    // Variables from the PlayerData class
    private PlayerData data;

    public int playerLifeCount;
    public string playerName;

    public int noOfTries;

    public bool youRiched100Floors;

    public int gameCoins;
    /// <summary>
    /// Load replaces this with the full path; Save builds its own path and never reads it.
    /// </summary>
    public string dataPath = "/playerInfo.dat";

    #endregion Data Variables

    #region Privates Extras

    public int jetpackPowerupLevel = 1;
    public int extralivesPowerupLevel = 1;
    public int shieldPowerupLevel = 1;
    public int coinMagnetPowerupLevel = 1;
    public int coinDoublerPowerupLevel = 1;

    public bool music = true;
    public bool sound = true;

    #endregion private Extras

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        // Load runs on every instance, even one that did not become _instance, and LoadHelmetData
        // reaches into meGameManager.instance, which must already exist when a save file is
        // present.
        Load();
    }

    private void OnApplicationPause(bool pause)
    {
        // Unity reports pause with true when the app goes to the background, often the last
        // callback on mobile before the process ends.
        if (pause)
            Save();
    }

    private void OnApplicationQuit()
    {
        Save();
    }

    #region Data Serialization

    /// <summary>
    /// Appends one entry per helmet in list order, so it expects the empty list made by Init; the
    /// ID is stored with the state so LoadHelmetData can check each index.
    /// </summary>
    private void SaveHelmetData(PlayerData pData)
    {
        for (int i = 0; i < meGameManager.instance.helmetController._helmets.Count; i++)
        {
            pData.playerHelmet.Add(new PlayerData.PlayerHelmet());
            pData.playerHelmet[i] = new PlayerData.PlayerHelmet();
            pData.playerHelmet[i].helmetID = meGameManager.instance.helmetController._helmets[i].hID;
            pData.playerHelmet[i].helmetState = meGameManager.instance.helmetController._helmets[i].state;
        }
    }

    /// <summary>
    /// Applies a loaded save to the live game objects. Helmet state is restored only where the
    /// saved ID at an index equals the current ID at that index, so a reordered helmet list keeps
    /// its defaults. Saved entries past the end of the current list are skipped.
    /// </summary>
    private void LoadHelmetData(PlayerData pData)
    {
        for (int i = 0; i < pData.playerHelmet.Count && i < meGameManager.instance.helmetController._helmets.Count; i++)
        {
            if (pData.playerHelmet[i].helmetID == meGameManager.instance.helmetController._helmets[i].hID)
            {
                meGameManager.instance.helmetController._helmets[i].hID = pData.playerHelmet[i].helmetID;
                meGameManager.instance.helmetController._helmets[i].state = pData.playerHelmet[i].helmetState;
            }
        }

        //PlayerInfo
        playerName = pData.playerName;
        noOfTries = pData.noOfTries;
        youRiched100Floors = pData.youRiched100Floors;

        //Player Life Count
        meGameManager.instance.mePlayerController.Lives = pData.playerLife;

        // Power-up indices: 0 coin doubler, 1 extra lives, 2 coin magnet, 3 jetpack, 4 shield;
        // Save uses the same mapping, and both must change together.
        meGameManager.instance.powerUpController.powerUp[3].levelOfUpgrade = pData.jetpackPowerupLevel;
        meGameManager.instance.powerUpController.powerUp[1].levelOfUpgrade = pData.extralivesPowerupLevel;
        meGameManager.instance.powerUpController.powerUp[4].levelOfUpgrade = pData.shieldPowerupLevel;
        meGameManager.instance.powerUpController.powerUp[2].levelOfUpgrade = pData.coinMagnetPowerupLevel;
        meGameManager.instance.powerUpController.powerUp[0].levelOfUpgrade = pData.coinDoublerPowerupLevel;

        meGameManager.instance._totalCoins = pData.gameCoins;

        // isMusicDisabled and isSFXDisabled hold musicEnable and soundEnable as they are, because
        // Save writes them the same way round, so the values return unchanged.
        meGameManager.instance.musicEnable = pData.isMusicDisabled;
        meGameManager.instance.soundEnable = pData.isSFXDisabled;

        meGameManager.instance.highScoreRecord = pData.maxFloorReachedValue;

        //Mission data
        meGameManager.instance.totalStarEarned = pData.totalStarCount;
        meGameManager.instance.totalRewardValue = pData.totalRewardPoint;
        meGameManager.instance.missionController.starIndex = pData.starID;
        // The deserialized lists are assigned as they are, so the controller works on the loaded
        // list objects.
        meGameManager.instance.missionController.currentMission = pData.currentMissionList;
        meGameManager.instance.missionController.currentRank = pData.currentRankList;
        meGameManager.instance.missionController.completedMissionCount = pData.missionCompleteCount;
        // Some saved names differ from their targets: completedRankCount feeds completedRank,
        // currentRank feeds lastRankIndex, starIndexValueForShwoStar feeds starIndexValueForStar.
        meGameManager.instance.completedRank = pData.completedRankCount;
        meGameManager.instance.starIndexValueForStar = pData.starIndexValueForShwoStar;
        meGameManager.instance.playerJumpedFirstTime = pData.playerJumpedFirstTime;
        meGameManager.instance.missionController.lastRankIndex = pData.currentRank;
        meGameManager.instance.DeathByMissile = pData.deathByMissile;
        meGameManager.instance.DeathByStaticEnemy = pData.deathByStaticEnemy;
        meGameManager.instance.DeathByDynamicEnemy = pData.deathByDynamicEnemy;
        meGameManager.instance.DeathByLaseFence = pData.deathByLaser;
        meGameManager.instance.DeathByFalling = pData.deathByFall;
        meGameManager.instance.TotalHostageRescue = pData.totalHostageRescue;
        meGameManager.instance.TotalEnemyKilled = pData.totalEnemyKilled;
        meGameManager.instance.backlogStarValue = pData.starUpBackLog;
        meGameManager.instance.starupValue = pData.starUpCount;
        meGameManager.instance.missionController.completeMission = pData.completedMission;
        meGameManager.instance.missionController.completeRank = pData.completedRank;
        meGameManager.instance.totalVideoAdsWatched = pData.totalVideoWatched;
        meGameManager.instance.totalReviveCount = pData.tatalRevive;
        meGameManager.instance.totalBuildingReach = pData.totalBuildingCount;
        meGameManager.instance.totalCoinSpend = pData.totalCoinSpendAmount;
        meGameManager.instance.firstTimePlay = pData.firstTimeInGame;
        // firstTimeDate is a DateTime, one of the types the binder admits outside the game's own
        // assembly.
        meGameManager.instance.currentDate = pData.firstTimeDate;
        meGameManager.instance.playButtonClick = pData.playButtonClickCount;
        meGameManager.instance.firstPurchaseMade = pData.firstPurchase;
    }

    public void Save()
    {
        BinaryFormatter bf = new BinaryFormatter();
        // File.Create replaces any earlier file, so a save always holds only the latest state.
        FileStream dataStream = File.Create(Application.persistentDataPath + "/playerInfo.dat");
        PlayerData data = new PlayerData();
        // Init must come first: it creates the helmet list SaveHelmetData appends to and records
        // the current Lives.
        data.Init();
        //Saving item status
        SaveHelmetData(data);

        //PlayerInfo
        data.playerName = playerName;
        data.noOfTries = noOfTries;

        // highScoreRecord is stored under maxFloorReachedValue and read back from it.
        data.maxFloorReachedValue = meGameManager.instance.highScoreRecord;
        data.youRiched100Floors = youRiched100Floors;
        //Extras
        data.jetpackPowerupLevel = meGameManager.instance.powerUpController.powerUp[3].levelOfUpgrade;
        data.extralivesPowerupLevel = meGameManager.instance.powerUpController.powerUp[1].levelOfUpgrade;
        data.shieldPowerupLevel = meGameManager.instance.powerUpController.powerUp[4].levelOfUpgrade;
        data.coinMagnetPowerupLevel = meGameManager.instance.powerUpController.powerUp[2].levelOfUpgrade;
        data.coinDoublerPowerupLevel = meGameManager.instance.powerUpController.powerUp[0].levelOfUpgrade;

        data.gameCoins = meGameManager.instance._totalCoins;

        data.isMusicDisabled = meGameManager.instance.musicEnable;
        data.isSFXDisabled = meGameManager.instance.soundEnable;

        //Mission data
        data.totalStarCount = meGameManager.instance.totalStarEarned;
        data.totalRewardPoint = meGameManager.instance.totalRewardValue;
        data.starID = meGameManager.instance.missionController.starIndex;
        data.currentMissionList = meGameManager.instance.missionController.currentMission;
        data.currentRankList = meGameManager.instance.missionController.currentRank;
        data.missionCompleteCount = meGameManager.instance.missionController.completedMissionCount;
        data.completedRankCount = meGameManager.instance.completedRank;

        data.playerJumpedFirstTime = meGameManager.instance.playerJumpedFirstTime;
        data.currentRank = meGameManager.instance.missionController.lastRankIndex;

        data.starIndexValueForShwoStar = meGameManager.instance.starIndexValueForStar;

        data.deathByMissile = meGameManager.instance.DeathByMissile;
        data.deathByStaticEnemy = meGameManager.instance.DeathByStaticEnemy;
        data.deathByDynamicEnemy = meGameManager.instance.DeathByDynamicEnemy;
        data.deathByLaser = meGameManager.instance.DeathByLaseFence;
        data.deathByFall = meGameManager.instance.DeathByFalling;
        data.totalHostageRescue = meGameManager.instance.TotalHostageRescue;
        data.totalEnemyKilled = meGameManager.instance.TotalEnemyKilled;
        data.starUpBackLog = meGameManager.instance.backlogStarValue;
        data.starUpCount = meGameManager.instance.starupValue;
        data.completedMission = meGameManager.instance.missionController.completeMission;
        data.completedRank = meGameManager.instance.missionController.completeRank;
        data.totalVideoWatched = meGameManager.instance.totalVideoAdsWatched;
        data.tatalRevive = meGameManager.instance.totalReviveCount;
        data.totalBuildingCount = meGameManager.instance.totalBuildingReach;
        data.totalCoinSpendAmount = meGameManager.instance.totalCoinSpend;
        data.firstTimeInGame = meGameManager.instance.firstTimePlay;
        data.firstTimeDate = meGameManager.instance.currentDate;
        data.playButtonClickCount = meGameManager.instance.playButtonClick;
        data.firstPurchase = meGameManager.instance.firstPurchaseMade;

        // Writes the whole PlayerData graph, including nested helmets and mission lists, in one
        // call; every type in it must be marked serializable.
        bf.Serialize(dataStream, data);
        dataStream.Close();
    }

    /// <summary>
    /// Does nothing when the file is missing or empty, leaving every field at its scene default. A
    /// corrupt file or a disallowed type makes Deserialize throw; the stream is closed all the same.
    /// </summary>
    public void Load()
    {
        // Built from persistentDataPath each time, the same path Save writes.
        dataPath = Application.persistentDataPath + "/playerInfo.dat";

        if (File.Exists(dataPath))
        {
            BinaryFormatter bf = new BinaryFormatter();
            // The binder checks every type named in the file before an object of it is created.
            bf.Binder = new SaveDataBinder();
            using FileStream dataStream = File.Open(dataPath, FileMode.Open);

            // A zero-length file is skipped rather than passed to Deserialize.
            if (dataStream.Length > 0)
            {
                // The cast throws if the root object is some other allowed type.
                PlayerData data = (PlayerData)bf.Deserialize(dataStream);
                //Loading shop items status
                LoadHelmetData(data);
            }
            dataStream.Close();
        }
    }

    /// <summary>
    /// Only lets the save file create the game's own types, lists and dates.
    /// </summary>
    private sealed class SaveDataBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // typeName and assemblyName come from the file; a name that cannot be resolved gives
            // null and so the exception below.
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type != null && IsAllowedType(type))
            {
                return type;
            }

            // Throwing here aborts the whole Deserialize call, so Load applies nothing from such a
            // file.
            throw new SerializationException("Unexpected type in save data: " + typeName);
        }

        private static bool IsAllowedType(Type type)
        {
            // Everything compiled with PlayerData is allowed, along with DateTime, primitives and
            // string.
            if (type.Assembly == typeof(PlayerData).Assembly || type == typeof(DateTime)
                || type.IsPrimitive || type == typeof(string))
            {
                return true;
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                // Lists are checked by element, so List<PlayerHelmet> passes while List<object>
                // does not.
                return IsAllowedType(type.GetGenericArguments()[0]);
            }

            return false;
        }
    }

    #endregion Data Serialization
}

/// <summary>
/// The Data that will get save for the next session
/// </summary>
[Serializable]
public class PlayerData
{
    //Shops Items
    public List<PlayerHelmet> playerHelmet;

    //Player Life Count
    public int playerLife;

    /// <summary>
    /// Field names and types make up the file format: renaming, removing or retyping one changes
    /// what Deserialize expects from existing save files.
    /// </summary>
    public string playerName;

    public int noOfTries;

    public int maxFloorReachedValue;

    public bool youRiched100Floors;

    public int jetpackPowerupLevel;
    public int extralivesPowerupLevel;
    public int shieldPowerupLevel;
    public int coinMagnetPowerupLevel;
    public int coinDoublerPowerupLevel;

    public int gameCoins;

    public bool isMusicDisabled;
    public bool isSFXDisabled;

    //Mission Data
    public List<misssonList> currentMissionList = new List<misssonList>();
    /// <summary>
    /// Initializers run only for objects made with new; a deserialized PlayerData takes these lists
    /// from the file.
    /// </summary>
    public List<rankList> currentRankList = new List<rankList>();
    public List<misssonList> completedMission = new List<misssonList>();
    public List<rankList> completedRank = new List<rankList>();
    public int completedMissionCount;
    public int completedRankCount;
    public int starIndexValueForShwoStar;
    public int missionCompleteCount;
    public int currentRank;
    public int totalRewardPoint;
    public int totalStarCount;

    public int deathByMissile;
    public int deathByStaticEnemy;
    public int deathByDynamicEnemy;
    public int deathByLaser;
    public int deathByFall;
    public int totalHostageRescue;
    public int totalEnemyKilled;
    public int starUpBackLog;
    public int starUpCount;

    public int starID;

    public bool playerJumpedFirstTime;

    public int totalVideoWatched;
    public int tatalRevive;
    public int totalBuildingCount;
    public int totalCoinSpendAmount;
    public bool firstTimeInGame;
    public DateTime firstTimeDate;
    public int playButtonClickCount;

    //Shop Extra
    public bool firstPurchase;

    public void Init()
    {
        playerHelmet = new List<PlayerHelmet>();
        // Captured at save time and written back to Lives by LoadHelmetData.
        playerLife = meGameManager.instance.mePlayerController.Lives;
    }

    [Serializable]
    public class PlayerHelmet //Class for store all the Helms Items
    {
        public int helmetID;
        /// <summary>
        /// New entries start Locked; SaveHelmetData overwrites the state straight away.
        /// </summary>
        public cs_StoreHelmetController.Helmet.State helmetState = cs_StoreHelmetController.Helmet.State.Locked;
    }
}
