using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using Spine.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class HazardsTests : GameTest
    {
        // J26: the gunman fires from its own bullets only while the camera sees it, along its facing; a bullet kills the
        // player it reaches and, like one that meets a wall, goes back to the gunman.
        [Fact]
        public void StaticGunmanFiresItsPooledBulletsWhileVisibleAndABulletKillsThePlayer()
        {
            mePlayer player = StartRun();
            meFloor floor = EmptyFloor();
            meEnemy_Static gunman = Place<meEnemy_Static>("EnemyStatic", FarFloor(), 2.5f);
            List<meBullet> bullets = (List<meBullet>)Field(gunman, "bulletsList");
            Wait(3);
            Assert.Equal(3, bullets.Count);
            Put(gunman, floor, 2.5f);
            Wait(1);
            meBullet bullet = gunman.GetComponentsInChildren<meBullet>().Single();
            Assert.Equal(2, bullets.Count);
            Vector3 shot = bullet.transform.position;
            Wait(0.1f);
            Assert.Equal(shot.y, bullet.transform.position.y, 3);
            Assert.Equal(-0.8f, bullet.transform.position.x - shot.x, 1);

            Touch(player, bullet);
            Assert.Equal(mePlayer.PlayerState.died, player.playerState);
            Assert.False(bullet.gameObject.activeSelf);
            Assert.Equal(3, bullets.Count);
            Wait(1);
            Touch(gunman.GetComponentsInChildren<meBullet>().Single(), floor.contentsOfTheFloor.leftSideWall);
            Assert.Equal(3, bullets.Count);
        }

        // J26: the dynamic enemy holds its place unseen, walks its beat when seen and turns at a prop; with the player in
        // range it runs, and its touch kills the player.
        [Fact]
        public void DynamicEnemyPatrolsThenChasesThePlayerInRangeAndItsTouchKills()
        {
            mePlayer player = StartRun();
            meFloor floor = EmptyFloor();
            meEnemy_Dynamic enemy = Place<meEnemy_Dynamic>("EnemyDynamic", FarFloor(), 0);
            Place<meSofa>("Sofa", floor, 3.5f);
            Wait(1);
            Assert.Equal(0, enemy.transform.localPosition.x, 3);
            Put(enemy, floor, 0);
            Wait(1);
            Assert.InRange(enemy.transform.localPosition.x, 1.4f, 1.5f);
            Wait(1);
            Assert.False(enemy.movingRight);
            Assert.InRange(enemy.transform.localPosition.x, 1, 2);
            Assert.Equal("DynamicEnim_WackAnim", Animation(enemy));

            meEnemyDynamicTriggerRange range = enemy.GetComponentInChildren<meEnemyDynamicTriggerRange>();
            Touch(range, player);
            float x = enemy.transform.position.x;
            Wait(0.25f);
            Assert.Equal(-1, enemy.transform.position.x - x, 0);
            Assert.Equal("DynamicEnim_RunAnim", Animation(enemy));
            Touch(enemy, player);
            Assert.Equal(mePlayer.PlayerState.died, player.playerState);
            Assert.False(range.gameObject.activeSelf);
            Assert.Equal("DynamicEnim_WackAnim", Animation(enemy));
        }

        // J26: the head kills either enemy and counts it; the shield sweeps an enemy away on touch.
        [Fact]
        public void AHeadHitKillsAndCountsEitherEnemyAndTheShieldSweepsThemAway()
        {
            mePlayer player = StartRun();
            meFloor floor = EmptyFloor();
            meEnemy_Static gunman = Place<meEnemy_Static>("EnemyStatic", floor, -2.5f);
            meEnemy_Dynamic enemy = Place<meEnemy_Dynamic>("EnemyDynamic", floor, 1);
            Wait(1.5f);
            mePlHeadHitTrigger head = Get<mePlHeadHitTrigger>();
            Touch(head, gunman);
            Touch(enemy, head);
            Touch(head, enemy);
            Assert.Equal(2, meGameManager.instance.TotalEnemyKilled);
            Assert.True(enemy.isDynamicEnemyDied);
            Wait(1);
            Assert.False(gunman.gameObject.activeSelf);
            Assert.False(enemy.gameObject.activeSelf);

            gunman = Place<meEnemy_Static>("EnemyStatic", floor, -2.5f);
            enemy = Place<meEnemy_Dynamic>("EnemyDynamic", floor, 1);
            Touch(player, Place<meBulletProof>("BulletProofVest", floor, 0));
            Touch(player, enemy);
            Touch(player, gunman);
            Assert.False(enemy.gameObject.activeSelf);
            Assert.False(gunman.gameObject.activeSelf);
            Assert.Equal(mePlayer.PlayerState.running, player.playerState);
        }

        // J27: running on after a landing in a very easy chunk draws the missile 8 s after the jump: the warning shows at
        // the player's height and beeps, 3 s later the missile flies in from its side; a jump as it passes is a near
        // miss, counted for its mission; a hit kills.
        [Fact]
        public void RunningTooLongAfterLandingDrawsAWarnedMissileAndAJumpPastItIsANearMiss()
        {
            mePlayer player = StartRun();
            meMissileController controller = meObjectsPoolingManager.instance.missileController;
            Transform warning = (Transform)Field(controller, "missileNotifier");
            meMissile missile = (meMissile)Field(controller, "missile");
            cs_MissionController missions = meGameManager.instance.missionController;
            missions.currentMission[0] = missions.misssion[3];
            Jump();
            Wait(0.3f);
            Touch(Get<mePlLandedTrigger>(), Live()[0].chunkChildFloors[1]);
            Wait(7.5f);
            Assert.False(warning.gameObject.activeSelf);
            Wait(1);
            Assert.True(warning.gameObject.activeSelf);
            Assert.Equal(player.transform.position.y, warning.position.y, 3);
            Assert.Equal("warnigBeepClip", controller.GetComponent<AudioSource>().clip.name);

            Wait(3);
            Assert.False(warning.gameObject.activeSelf);
            Assert.True(missile.gameObject.activeSelf);
            Assert.Equal(warning.position.y, missile.transform.position.y, 0);
            int side = System.Math.Sign(warning.position.x - Get<mePCG_ChunkController>().nextBuildingXpos);
            Assert.Equal(side, System.Math.Sign(missile.transform.position.x - Get<mePCG_ChunkController>().nextBuildingXpos));
            Assert.Equal(side < 0, missile.moveRight);
            Wait(0.3f);
            Jump();
            player.transform.position = missile.transform.position;
            Wait(0.2f);
            Assert.Equal(1, missions.misssion[3].currentCompleteTask);

            Touch(player, missile);
            Assert.Equal(mePlayer.PlayerState.died, player.playerState);
            Assert.False(missile.gameObject.activeSelf);
        }

        // J27: the missile's wave is as high at 60 frames a second as at 30.
        [Fact]
        public void TheMissilesWaveIsTheSameAtAnyFrameRate()
        {
            StartRun();
            meMissileController controller = meObjectsPoolingManager.instance.missileController;
            Transform missile = ((meMissile)Field(controller, "missile")).transform;
            controller.ActivateMissile();
            Wait(3.1f);
            Assert.True(missile.gameObject.activeSelf);
            float Swing(float step)
            {
                float low = float.MaxValue, high = float.MinValue;
                for (int i = 0; i < System.Math.Round(2.1f / step); i++)
                {
                    Engine.Step(step);
                    low = System.Math.Min(low, missile.position.y);
                    high = System.Math.Max(high, missile.position.y);
                }
                return high - low;
            }
            Assert.Equal(Swing(1f / 30f), Swing(1f / 60f), 1);
        }

        // J28: a prop the head sends flying explodes 0.5 s after it hits a wall into 4 reward coins while seen, and only
        // vanishes unseen; at rest it stays. An armed explosive the head hits blows up into 5 coins, its blast breaking
        // the one-hit blocks (not the others), props and enemies in its radius and setting off another explosive, once
        // each; ten armed explosives in a run complete their mission.
        [Fact]
        public void HardHitPropsAndExplosivesBlowUpIntoCoinsAndTheBlastBreaksWhatIsInItsRadius()
        {
            StartRun();
            meFloor floor = EmptyFloor();
            Transform rewards = Get<mePropsHitCoinRewardManager>().transform;
            meHeadHitForProps head = Get<meHeadHitForProps>();
            meSofa sofa = Place<meSofa>("Sofa", floor, 2);
            meSofa unseen = Place<meSofa>("Sofa", FarFloor(), -2);
            Touch(sofa, floor.contentsOfTheFloor.rightSideWall, "OnCollisionEnter2D");
            Wait(0.6f);
            Assert.True(sofa.gameObject.activeSelf);
            foreach (meSofa prop in new[] { sofa, unseen })
            {
                Touch(head, prop);
                Touch(prop, floor.contentsOfTheFloor.rightSideWall, "OnCollisionEnter2D");
            }
            Wait(0.6f);
            Assert.False(sofa.gameObject.activeSelf);
            Assert.False(unseen.gameObject.activeSelf);
            Assert.Equal(4, rewards.GetComponentsInChildren<meCoin>().Length);

            cs_MissionController missions = meGameManager.instance.missionController;
            missions.currentMission[0] = missions.misssion[13];
            meExplosive bomb = Place<meExplosive>("Explosive", floor, 0);
            meExplosive other = Place<meExplosive>("Explosive", floor, 1.5f);
            meFlowerPot pot = Place<meFlowerPot>("FlowerPot", floor, 1);
            meEnemy_Dynamic enemy = Place<meEnemy_Dynamic>("EnemyDynamic", floor, -1.5f);
            meFloorBreakable[] blocks = floor.GetComponentsInChildren<meFloorBreakable>();
            meFloorBreakable oneHit = blocks[0], twoHit = blocks[1];
            oneHit.floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
            twoHit.floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
            Wait(1.1f);
            Touch(bomb, head);
            Wait(0.15f);
            meExplosiveRadius blast = bomb.GetComponentInChildren<meExplosiveRadius>();
            foreach (Component c in new Component[] { oneHit, twoHit, pot, enemy, other })
                Touch(blast, c);
            Touch(other.GetComponentInChildren<meExplosiveRadius>(), bomb);    // the chain reaches back: no second blast
            Assert.False(oneHit.gameObject.activeSelf);
            Assert.True(twoHit.gameObject.activeSelf);
            Assert.False(pot.gameObject.activeSelf);
            Assert.False(enemy.gameObject.activeSelf);
            Wait(0.2f);
            Assert.False(bomb.gameObject.activeSelf);
            Assert.False(other.gameObject.activeSelf);
            Assert.Equal(14, rewards.GetComponentsInChildren<meCoin>().Length);

            meExplosive[] bombs = Enumerable.Range(1, 9).Select(i => Place<meExplosive>("Explosive", floor, 0)).ToArray();
            Wait(1.1f);
            foreach (meExplosive b in bombs)
                Touch(b, head);
            Assert.Equal(10, missions.misssion[13].currentCompleteTask);
        }

        // J27, J29: with the pack's life (one icon on UILives) a fall through a broken wall is revived 2 s later at the
        // wall's height, the life spent; running again, the player is safe from a laser fence and a bullet for a moment;
        // after it a laser kills, and with no life left the revive screen opens with its price.
        [Fact]
        public void ADeathWithALifeLeftIsRevivedAfterItsDelayAndSafeForAMomentWithoutLivesTheReviveScreenOpens()
        {
            mePlayer player = StartRun();
            meFloor floor = EmptyFloor();
            List<GameObject> icons = (List<GameObject>)Field(Get<UILives>(), "_lives");
            Assert.All(icons, i => Assert.False(i.activeSelf));
            Touch(player, Place<meExtraLifePack>("ExtraLife", floor, 0));
            Assert.Equal(new[] { true, false, false, false, false }, icons.Select(i => i.activeSelf));

            Transform gap = floor.contentsOfTheFloor.leftSideBrokenWallTrigger;
            Touch(player, gap);
            Assert.Equal(mePlayer.PlayerState.died, player.playerState);
            Wait(1.9f);
            Assert.Equal(1, player.Lives);
            Wait(0.2f);
            Assert.Equal(0, player.Lives);
            Assert.All(icons, i => Assert.False(i.activeSelf));
            Assert.Equal(new Vector3(Get<mePCG_ChunkController>().nextBuildingXpos, gap.position.y, 0), player.transform.position);
            Wait(3.5f);
            Assert.Equal(mePlayer.PlayerState.running, player.playerState);
            Transform fence = floor.contentsOfTheFloor.leftWallLaserFence;
            Touch(player, fence);
            Touch(player, Scene.Find<meBullet>());
            Assert.Equal(mePlayer.PlayerState.running, player.playerState);
            Wait(1.5f);
            Touch(player, fence);
            Assert.Equal(mePlayer.PlayerState.died, player.playerState);
            Assert.Equal(1, meGameManager.instance.missionController.currentMission[1].currentCompleteTask);
            Wait(0.9f);
            Assert.Equal("deathClipElectric", player.GetComponent<AudioSource>().clip.name);    // no footsteps after death
            Assert.False(UIRoot.root.revive.root.activeSelf);
            Wait(0.2f);
            Assert.True(UIRoot.root.revive.root.activeSelf);
            Assert.Equal(meGameManager.GameState.Revive, meGameManager.instance.gameState);
            Assert.Equal("500", UIRoot.root.revive._requiredCoin.text);
        }

        // J29: without lives each laser death opens the revive screen, and paying its rising price (500, then 1500)
        // revives the player; the next death ends the run, in the mission report as the second laser wall completed its
        // mission.
        [Fact]
        public void WithoutLivesTheDeathAfterTheLastReviveEndsTheRunInTheMissionReport()
        {
            mePlayer player = StartRun();
            Transform fence = EmptyFloor().contentsOfTheFloor.rightSideLaserFence;
            meGameManager.instance._totalCoins = 2000;
            foreach (int left in new[] { 1500, 0 })
            {
                Touch(player, fence);
                Wait(2);
                Assert.True(UIRoot.root.revive.root.activeSelf);
                Click("meRevivePlayer.SpendCoins");
                Wait(5);
                Assert.Equal(left, meGameManager.instance._totalCoins);
                Assert.False(UIRoot.root.revive.root.activeSelf);
                Assert.Equal(mePlayer.PlayerState.running, player.playerState);
                Wait(1.5f);
            }
            Touch(player, fence);
            Wait(1.1f);
            Assert.False(UIRoot.root.revive.root.activeSelf);
            Assert.True(UIPopups.root.missionReportPop.root.activeSelf);
            Assert.Equal(0, meGameManager.instance.reviveTry);
        }

        private static void Jump()
        {
            Input.PressKey(KeyCode.Space);
            Engine.Step();
        }

        private static mePlayer StartRun()
        {
            Launch();
            PlayerPrefs.SetInt("storyPlay", 1);
            Wait(6);
            Click("UIMenu.OnPlayButtonClicked");
            Wait(1.5f);
            Touch(InScene<mePlayerEnterIngGroundTrigger>().First(), Get<mePlayer>());    // into the building, in the camera's view
            return Get<mePlayer>();
        }

        // what the generation does with a floor's content: out of the pool, onto the floor, switched on
        private static T Place<T>(string name, meFloor floor, float x) where T : Component
        {
            GameObject g = Get<meChunkContentPool>().GetRequiredGameObject(name);
            Put(g.transform, floor, x);
            g.SetActive(true);
            return g.GetComponent<T>();
        }

        private static void Put(Component c, meFloor floor, float x)
        {
            c.transform.parent = floor.contentsOfTheFloor.floorInteractablesParent.transform;
            c.transform.localPosition = new Vector2(x, 0.6f);
        }

        // a floor of the live chunks with nothing on it
        private static meFloor EmptyFloor()
        {
            return Live().SelectMany(c => c.chunkChildFloors).First(f => f.contentsOfTheFloor.floorInteractablesParent.gameObject.activeInHierarchy
                && f.contentsOfTheFloor.floorInteractablesParent.transform.childCount == 0);
        }


        // a floor of the top live chunk, far above the camera's view
        private static meFloor FarFloor()
        {
            return Live().Last().chunkChildFloors.Last();
        }

        private static string Animation(Component c)
        {
            return c.GetComponentInChildren<SkeletonAnimation>(true).AnimationName;
        }

        private static List<meChunk> Live()
        {
            return (List<meChunk>)Commands.Resolve("mePCG_ChunkController.fourChunks");
        }

        private static object Field(object o, string name)
        {
            return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }
    }
}
