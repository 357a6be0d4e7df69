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
            meEnemy_Static gunman = Place<meEnemy_Static>("EnemyStatic", floor, 2.5f);
            List<meBullet> bullets = (List<meBullet>)Field(gunman, "bulletsList");
            Wait(3);
            Assert.Equal(3, bullets.Count);
            Seen(gunman);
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
            meEnemy_Dynamic enemy = Place<meEnemy_Dynamic>("EnemyDynamic", floor, 0);
            Place<meSofa>("Sofa", floor, 3.5f);
            Wait(1);
            Assert.Equal(0, enemy.transform.localPosition.x, 3);
            Seen(enemy);
            Wait(1);
            Assert.Equal(1.5f, enemy.transform.localPosition.x, 1);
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

        private static mePlayer StartRun()
        {
            Launch();
            PlayerPrefs.SetInt("storyPlay", 1);
            Wait(6);
            Click("UIMenu.OnPlayButtonClicked");
            Wait(1.5f);
            return Get<mePlayer>();
        }

        // what the generation does with a floor's content: out of the pool, onto the floor, switched on
        private static T Place<T>(string name, meFloor floor, float x) where T : Component
        {
            GameObject g = Get<meChunkContentPool>().GetRequiredGameObject(name);
            g.transform.parent = floor.contentsOfTheFloor.floorInteractablesParent.transform;
            g.transform.localPosition = new Vector2(x, 0.6f);
            g.SetActive(true);
            return g.GetComponent<T>();
        }

        // a floor of the live chunks with nothing on it
        private static meFloor EmptyFloor()
        {
            return Live().SelectMany(c => c.chunkChildFloors).First(f => f.contentsOfTheFloor.floorInteractablesParent.gameObject.activeInHierarchy
                && f.contentsOfTheFloor.floorInteractablesParent.transform.childCount == 0);
        }

        // the contact the physics would send to target, with other's collider
        private static void Touch(Component target, Component other)
        {
            Engine.SendMessage(target.gameObject, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
        }

        private static void Seen(Component c)
        {
            Engine.SendMessage(c.GetComponentInChildren<VisibleOrNot>().gameObject, "OnBecameVisible", null);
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
