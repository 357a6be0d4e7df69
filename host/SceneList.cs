using System;
using System.Collections.Generic;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// The scene: one object for each of its root components (with the engine components the same object carries,
    /// its parent, whether it starts active), and what the editor wired that the general rule in Scene would not.
    /// </summary>
    public static class SceneList
    {
        public sealed class Item
        {
            public Type Main;
            public Type[] Extra = new Type[0];
            public Type Parent;
            public string Within;    // a path, as print takes, to the GameObject it sits in (made when the scene is wired)
            public bool Active = true;
            public bool Enabled = true;
            public string Tag;
        }

        private static Item Obj(Type main, params Type[] extra)
        {
            return new Item { Main = main, Extra = extra };
        }

        /// <summary>In order of waking: the managers, the UI root, its screens and popups, the player and its
        /// triggers, the camera, the generators, pools and controllers.</summary>
        public static readonly List<Item> Objects = new List<Item>
        {
            Obj(typeof(meGameManager)),
            Obj(typeof(UIRoot), typeof(AudioSource)),
            Obj(typeof(UIPopups)),
            Obj(typeof(meSaveData)),
            Obj(typeof(InitGame)),
            Obj(typeof(meAnalyticsManager)),
            Obj(typeof(meAudioController), typeof(AudioSource), typeof(AudioFadeOutFadeIn)),
            Obj(typeof(meVoiceOverAudioController), typeof(AudioSource)),
            Obj(typeof(mePowerUpsAudioController), typeof(AudioSource)),
            Obj(typeof(meGamePlayFeedbacksAudioController), typeof(AudioSource)),
            Obj(typeof(UI_AudioController), typeof(AudioSource)),
            Obj(typeof(meIAPController)),
            Obj(typeof(RewardedVideo)),
            Obj(typeof(UIBGScale), typeof(DeviceChange)),    // the background, fitted to the screen as the device turns
            Obj(typeof(pushNotificationController)),
            Obj(typeof(meGameDataManager), typeof(UICoins)),
            Obj(typeof(mePowerUpManager)),
            Obj(typeof(meVFX_Controller)),
            Obj(typeof(cs_StoreHelmetController)),
            Obj(typeof(cs_StorePowerUpController)),
            Obj(typeof(cs_MissionController)),
            Obj(typeof(cs_MissionEventHandler)),
            Obj(typeof(cs_coinShopController)),
            Obj(typeof(meWeekendCompetition)),
            // UI screens
            Obj(typeof(UISplash)),
            Obj(typeof(UIMenu)),
            Obj(typeof(UIHUD)),
            Obj(typeof(UIPause)),
            Obj(typeof(UISettings)),
            Obj(typeof(UIStore)),
            new Item { Main = typeof(UIHelmets), Extra = new[] { typeof(Animator) }, Within = "UIStore.root" },    // the store's helmet carousel
            Obj(typeof(UIHelmetInfo)),
            Obj(typeof(UIPowerUp)),
            Obj(typeof(meRevivePlayer)),
            Obj(typeof(UIResultScreen)),
            Obj(typeof(UIAdsManager)),
            Obj(typeof(UILives)),
            Obj(typeof(cs_MissionUIController)),
            Obj(typeof(cs_playerStat)),
            Obj(typeof(cs_tutorial)),
            Obj(typeof(UI_PlayerTapJumpControl)),
            // popups
            Obj(typeof(UIRateUs)),
            Obj(typeof(UIGameQuit)),
            Obj(typeof(UIPausePopUp)),
            Obj(typeof(UIFbManager)),
            Obj(typeof(cs_LogOut)),
            Obj(typeof(cs_NotEnoughCoin)),
            Obj(typeof(cs_InLevelShop)),
            Obj(typeof(UIMissionCompletePopUp)),
            Obj(typeof(UIMissionReportPopUp)),
            Obj(typeof(cs_purchaseSucess)),
            Obj(typeof(UIPopInfo)),
            Obj(typeof(cs_InternetCheckPopUp)),
            // debug aids: the cheat panel, the build label, the FPS display
            Obj(typeof(meDebugAndCheat)),
            Obj(typeof(setDateandBuildNum)),
            Obj(typeof(FPSDisplayScript)),
            // the camera
            new Item { Main = typeof(meCameraController), Extra = new[] { typeof(Camera) }, Tag = "MainCamera" },
            // the player and its triggers
            new Item { Main = typeof(mePlayer), Extra = new[] { typeof(mePlayerAnimationController), typeof(mePlayerAudioController), typeof(meParachuteControls), typeof(meGyroControl), typeof(meClickControl), typeof(meSwipeControl), typeof(Rigidbody2D), typeof(CapsuleCollider2D), typeof(AudioSource) }, Active = false },    // switched on by Play
            new Item { Main = typeof(mePlHeadHitTrigger), Extra = new[] { typeof(BoxCollider2D) }, Parent = typeof(mePlayer) },
            new Item { Main = typeof(meHeadHitTriggerOnlyForBreakables), Extra = new[] { typeof(BoxCollider2D) }, Parent = typeof(mePlayer) },
            new Item { Main = typeof(meHeadHitForProps), Extra = new[] { typeof(BoxCollider2D) }, Parent = typeof(mePlayer) },
            new Item { Main = typeof(mePlLandedTrigger), Extra = new[] { typeof(BoxCollider2D) }, Parent = typeof(mePlayer) },
            new Item { Main = typeof(mePlayerBulletProofProtectArea), Extra = new[] { typeof(BoxCollider2D) }, Parent = typeof(mePlayer), Active = false },    // switched on by the vest
            new Item { Main = typeof(mePlayerMagnetArea), Extra = new[] { typeof(BoxCollider2D) }, Parent = typeof(mePlayer), Active = false },    // switched on by the magnet
            new Item { Main = typeof(mePlayerFloorClear), Parent = typeof(mePlayer) },
            new Item { Main = typeof(meTextFeedback), Parent = typeof(mePlayer) },
            new Item { Main = typeof(UITechnoHelmetProgressBar), Parent = typeof(mePlayer), Active = false },    // shown for the Techno helmet
            // the generators, pools and controllers (the ground with its background, the roof, the parachute areas, the
            // missile and the moving extra life are prefabs that the generator and the pool copy in)
            Obj(typeof(meObjectsPoolingManager)),
            Obj(typeof(mePCG_ChunkController)),
            Obj(typeof(mePCG_ChunkData)),
            Obj(typeof(mePCG_ChunkTestVerification)), // builds a chunk by hand (debug)
            Obj(typeof(meChunkContentPool)),
            Obj(typeof(mePropsHitCoinRewardManager)),
            Obj(typeof(meParachuteOpenTrigger), typeof(BoxCollider2D)),
            Obj(typeof(meFlashEffect), typeof(Image)),
        };

        /// <summary>The second scene ("others"): the scripts that live on an object of their own, and the older
        /// generators with the game manager they read (only its Awake runs).</summary>
        public static readonly List<Item> Others = new List<Item>
        {
            Obj(typeof(Fractal)),
            Obj(typeof(Nucleon)),
            Obj(typeof(Grid)),
            Obj(typeof(SimpleBounce)),
            Obj(typeof(PingPongDemo)),
            Obj(typeof(ColorPointTester)),
            Obj(typeof(CoroutineTest)),
            Obj(typeof(Test3)),
            Obj(typeof(Test4)),
            Obj(typeof(FPS_Counter)),
            Obj(typeof(GUIPositions)),
            Obj(typeof(AlphaRaycastFilter), typeof(RectTransform), typeof(Image)),
            Obj(typeof(ControllingCameraAspectScript), typeof(Camera)),
            Obj(typeof(UIScaleDelta), typeof(RectTransform), typeof(GridLayoutGroup)),
            Obj(typeof(UIButtonAnimation)),
            Obj(typeof(UIAnimate), typeof(Animator)),
            Obj(typeof(meScrollUsingMovement)),
            Obj(typeof(Cipher)),
            new Item { Main = typeof(meGameManager), Enabled = false },
            Obj(typeof(mePCG_Controller)),
            Obj(typeof(meFloorsManager)),
            Obj(typeof(meCoinsManager)),
            Obj(typeof(meGenerate100Floors)),
        };

        /// <summary>The scenes by build index, and their names as the host's argument takes them.</summary>
        public static readonly List<Item>[] Scenes = { Objects, Others };
        public static readonly string[] Names = { "game", "others" };

        /// <summary>The scene's buttons: for each component type, the public methods its buttons are wired to, with the
        /// argument where the editor set one ("Method arg"). The host's click presses only these.</summary>
        public static readonly Dictionary<Type, string> Buttons = new Dictionary<Type, string>
        {
            { typeof(UIMenu), "OnPlayButtonClicked, OnStoreButtonClicked, OnOptionsButtonClicked, OnFacebookButtonClicked, playerStatClick, storeButtonClick" },
            { typeof(UISettings), "OnMusicButtonClicked, OnSoundButtonClicked, OnRateButtonClicked, OnFacebookButtonClicked, OnMoreButtonClicked, OnAchievementButtonClicked, OnLeaderboardButtonClicked, OnBackButtonClicked" },
            { typeof(cs_playerStat), "OnBackButtonClicked" },
            { typeof(UIStore), "OnHelmetsTabClicked, OnPowerUpsTabClicked, OnShopTabClicked, OnWatchAdButtonClicked, OnBackButtonClicked, OnInGameBackButton" },
            { typeof(UIHelmets), "OnLeftButtonClicked, OnRightButtonClicked, OnBuyButtonClick, OnSelectButtonCLick, OnEquipedButtonClicked, OnInfoButtonClicked, OnInfoCancelClicked" },
            { typeof(UIHelmetInfo), "Close" },
            { typeof(UIPowerUp), "UpdatePowerUp 0, UpdatePowerUp 1, UpdatePowerUp 2, UpdatePowerUp 3, UpdatePowerUp 4" },
            { typeof(UIShop), "OnPuchaseClick" },    // each coin card: cs_coinShopController.uiShopCard.N, .inGameShopCard.N
            { typeof(UIHUD), "OnPauseButtonClicked, OnQuitButtonClicked" },
            { typeof(UIPause), "OnPlayButtonClicked, OnHomeButtonClicked" },
            { typeof(cs_MissionController), "skipMission 0, skipMission 1, skipMission 2" },
            { typeof(UIPausePopUp), "onResumetButtonClick" },
            { typeof(meRevivePlayer), "SpendCoins, WatchAd, ShowReviveOption, AdCompletedClose" },
            { typeof(UIResultScreen), "OnHomeButtonClicked, OnRestartButtonClicked, OnStoreButtonClicked, watchAdClick, OnFacebookButtonClicked" },
            { typeof(UIGameQuit), "OnQuitGame, OnClose" },
            { typeof(cs_NotEnoughCoin), "storeButtonClicked, cancelButtonClick" },
            { typeof(cs_InLevelShop), "onBackButtonClick" },
            { typeof(cs_purchaseSucess), "cancelButtonClick" },
            { typeof(cs_InternetCheckPopUp), "cancelButtonClick" },
            { typeof(UIPopInfo), "ONButtonPress" },
            { typeof(UIAdsManager), "okButtonClick, cancelButtonClick" },
            { typeof(UIFbManager), "RetryButtonClick, cancelButtonClick" },
            { typeof(cs_LogOut), "LoginButtonClick, cancelButtonClick" },
            { typeof(UIRateUs), "Rate, Later, NoThanks, notNowButtonClick" },
            { typeof(cs_tutorial), "HideRoot" },
            { typeof(ToggleControl), "OnClick Click, OnClick Swipe, OnClick Gyro" },
            { typeof(UITechnoHelmetProgressBar), "ActivateStealthMode" },
            { typeof(meWeekendCompetition), "ContinueToPlay" },
            // the debug panel
            { typeof(meDebugAndCheat), "ToggleParent, ToggleInstruction" },
            { typeof(meGameManager), "NoDieCheatActivateToggle, GotoRoof" },
            { typeof(mePCG_ChunkTestVerification), "ClickToGenerateChunk" },
            { typeof(setDateandBuildNum), "setDateandBuild" },
        };

        /// <summary>Owner.field → the listed object (its GameObject, transform or component) the editor put there.</summary>
        public static readonly Dictionary<string, Type> Links = new Dictionary<string, Type>
        {
            { "meGameManager.player", typeof(mePlayer) },
            { "UIRoot.mainCamera", typeof(meCameraController) },
            { "meCameraController.mainCamera", typeof(meCameraController) },
            { "meGameManager.mainCamera", typeof(meCameraController) },
            { "meObjectsPoolingManager.mainCamera", typeof(meCameraController) },
            { "UISplash.mainCamera", typeof(meCameraController) },
            { "meCameraController.playerObject", typeof(mePlayer) },
            { "UIBGScale.rootObject", typeof(UIBGScale) },
        };

        /// <summary>The game scene's input fields whose change event the editor wired to make a button interactable.</summary>
        public static readonly Dictionary<string, string> Typing = new Dictionary<string, string>
        {
            { "meWeekendCompetition.enterNameInputField", "meWeekendCompetition.continueToGame_button" },
        };

        /// <summary>GameObject fields that hold a prefab (outside the scene) rather than a child.</summary>
        public static readonly HashSet<string> Prefabs = new HashSet<string>
        {
            "PrefabsToPool.missileController",
            "PrefabsToPool.movingExtraLife",
            "meChunkContentPool.items.gameobject",
            "mePCG_ChunkData.coinPatternPrefabs",
            "cs_ParachuteCoinManager.coinPatternList",
            "mePropsHitCoinRewardManager.coin",
            "meVFX_Controller.vfxObjectPrefabs.vfxPrefab",
        };

        /// <summary>Fields of a game component type that hold a child in the scene rather than a prefab.</summary>
        public static readonly HashSet<string> Children = new HashSet<string>
        {
            "meExplosive.explosiveRadius",
            "meMissileController.missile",
        };

        /// <summary>The components an object made for an engine type, or for Owner.field, carries besides it.</summary>
        private static readonly Dictionary<string, Type[]> companions = new Dictionary<string, Type[]>
        {
            { "Button", new[] { typeof(Image) } },
            { "meWeekendCompetition.continueToGame_button", new[] { typeof(Text) } }, // its label
            { "PrefabsToPool.missileController", new[] { typeof(meMissileController), typeof(meMissileAudioController), typeof(AudioSource) } },
            { "PrefabsToPool.movingExtraLife", new[] { typeof(meMovingExtraLife) } },
            { "mePCG_ChunkData.chunkPrefab", new[] { typeof(BoxCollider2D), typeof(meChunkToughnessType) } },
            { "mePCG_ChunkData.fourChunksParent", new[] { typeof(meFourChunksParent) } },
            { "mePCG_ChunkData.coinPatternPrefabs", new[] { typeof(meCoinsPattern) } },
            { "meChunk.floorPrefab", new[] { typeof(meLaserWallsParent), typeof(AudioSource) } },    // the laser walls' sound
            { "meGroundFloor.playerEnterIngGroundTrigger", new[] { typeof(meCameraTrigger) } },    // entering sets the camera's state
            { "meFloor", new[] { typeof(meFloorBase), typeof(BoxCollider2D) } },    // the floor is the base the player lands on
            { "mePropsHitCoinRewardManager.coin", new[] { typeof(meCoin), typeof(BoxCollider2D) } },
            { "meExplosive.explosiveRadius", new[] { typeof(BoxCollider2D) } },
            { "meMissileController.missile", new[] { typeof(BoxCollider2D) } },
            { "UIStore.helmetTap", new[] { typeof(RectTransform), typeof(Image) } },    // the store's tab buttons
            { "UIStore.powerUpTap", new[] { typeof(RectTransform), typeof(Image) } },
            { "UIStore.coinShopTap", new[] { typeof(RectTransform), typeof(Image) } },
            { "cs_MissionUIController.starPattern", new[] { typeof(cs_StarPattern) } },
            { "UIMissionReportPopUp.rankBadge", new[] { typeof(RectTransform) } },
        };

        public static IEnumerable<Type> CompanionsOf(Type type, string key)
        {
            if (companions.TryGetValue(type.Name, out Type[] byType))
                foreach (Type t in byType)
                    yield return t;
            if (companions.TryGetValue(key, out Type[] byField))
                foreach (Type t in byField)
                    yield return t;
        }
    }
}
