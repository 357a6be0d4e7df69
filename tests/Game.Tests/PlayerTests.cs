/*
 * Plays runs through the headless host. StartRun equips one helmet and presses Play. The tests
 * then put pool items on floors picked by their shown number, fire trigger contacts with Touch,
 * and advance time to check running, jumping, pickups, power-up timers and helmet rules. Place
 * parents each item under the floor's interactables, at a local height of 0.5. Animation reads the
 * name of track 0 of the player's Spine skeleton, which is where helmet and state changes show.
 * All state lives in meGameManager.instance and the scene, so each test starts from a launch of
 * its own.
 */
using System.Collections.Generic;
using System.Linq;
using Spine.Unity;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Helmets = cs_StoreHelmetController.Helmets;

namespace Game.Tests
{
    public class PlayerTests : GameTest
    {
        // A later launch (the story seen), then Play from the menu: the player runs with the equipped helmet.
        private static mePlayer StartRun(Helmets helmet = Helmets.Standard)
        {
            LaunchStorySeen();
            Wait(8);
            // The helmets are set before Play, so exactly the chosen one is Equipped and every
            // other one counts as Purchased.
            foreach (var h in meGameManager.instance.helmetController._helmets)
                h.state = h.type == helmet ? cs_StoreHelmetController.Helmet.State.Equipped : cs_StoreHelmetController.Helmet.State.Purchased;
            Click("UIMenu.OnPlayButtonClicked");
            Wait(1);
            return Get<mePlayer>();
        }

        private static meFloor Floor(string label)
        {
            // Matches on the text shown on the floor, so a test can relabel a floor to make it
            // count as another. First throws if no floor shows that label.
            return InScene<meFloor>().First(f => f.floorNumText.text == label);
        }

        // A pool item (or a coin pattern) put on a floor as the generator puts it.
        private static T Place<T>(string name, meFloor floor, float x) where T : Component
        {
            // A name takes that item from the content pool. A null name takes the first inactive
            // coin pattern of group 0 instead.
            GameObject g = name != null ? Get<meChunkContentPool>().GetRequiredGameObject(name)
                : Get<mePCG_ChunkData>().coinPatternGroup[0].coinPatternsGroup.First(t => !t.gameObject.activeSelf).gameObject;
            g.transform.parent = floor.contentsOfTheFloor.floorInteractablesParent.transform;
            g.transform.localPosition = new Vector2(x, 0.5f);
            g.SetActive(true);
            return g.GetComponent<T>();
        }

        private static string Animation(mePlayer player)
        {
            return player.GetComponentInChildren<SkeletonAnimation>().state.GetCurrent(0).AnimationName;
        }

        private static void Jump()
        {
            Input.PressKey(KeyCode.Space);
            Engine.Step();
        }

        // J21
        [Fact]
        public void RunsAlongTheFloorAndTurnsAtAWallOrAPropInItsRay()
        {
            mePlayer player = StartRun();
            float x = player.transform.position.x;
            Wait(1);
            // One second before entering the building, the player has moved 4 units.
            Assert.Equal(x + 4f, player.transform.position.x, 1);

            // Entering the building puts the player on its first floor: it runs to the right wall and turns, to the left
            // wall and turns again, never leaving the building's width (the chunk's own trigger is not in its ray).
            Touch(InScene<mePlayerEnterIngGroundTrigger>().First(), player);
            Wait(0.6f);
            // The new building's centre is the reference for the walls. The player must stay
            // within 5 units of it, turning once past +4 and once past -4.
            float centre = Get<mePCG_ChunkController>().nextBuildingXpos;
            List<float> turns = new List<float>();
            for (int frame = 0; frame < 150; frame++)
            {
                bool right = player.movingRight;
                Engine.Step();
                Assert.InRange(player.transform.position.x - centre, -5f, 5f);
                if (player.movingRight != right)
                    turns.Add(player.transform.position.x - centre);
            }
            Assert.Equal(2, turns.Count);
            Assert.True(turns[0] > 4f && turns[1] < -4f);
            Assert.True(player.movingRight);

            meSofa sofa = Place<meSofa>("Sofa", Floor("1"), -3f);
            // The player is placed one unit left of the sofa while running right. One step later
            // the player has turned, and the sofa has counted one contact.
            player.transform.position = sofa.transform.position - Vector3.right;
            Engine.Step();
            Assert.False(player.movingRight);
            Assert.Equal(1, sofa.counterToExplode);
        }

        // J22
        [Fact]
        public void TapJumpsTheHeadBreaksABlockAndLandingSetsTheFloorTheBestFloorAndTheFloorMission()
        {
            mePlayer player = StartRun();
            meGameManager game = meGameManager.instance;
            Touch(InScene<mePlayerEnterIngGroundTrigger>().First(), player);
            Wait(1.5f);
            var tap = Get<UI_PlayerTapJumpControl>();
            // A down and up with pointer 1 starts a jump at a vertical speed of 26. A second press
            // in the air leaves that speed unchanged.
            tap.OnPointerDown(new PointerEventData { pointerId = 1 });
            tap.OnPointerUp(new PointerEventData { pointerId = 1 });
            Assert.Equal(mePlayer.PlayerState.jumping, player.playerState);
            Assert.Equal(26f, player.GetComponent<Rigidbody2D>().velocity.y);
            Assert.Equal("CS_NormalH_jump", Animation(player));
            tap.OnPointerDown(new PointerEventData { pointerId = 1 });
            Assert.Equal(26f, player.GetComponent<Rigidbody2D>().velocity.y);

            meFloorBreakable block = Floor("2").GetComponentInChildren<meFloorBreakable>();
            block.floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
            // A one-hit block touched by the head trigger is deactivated at once.
            Touch(block, Get<meHeadHitTriggerOnlyForBreakables>());
            Assert.False(block.gameObject.activeSelf);
            Wait(0.3f);
            // Landing on floor 1 sets the current floor, the high score and the HUD best floor to
            // 1.
            Touch(Get<mePlLandedTrigger>(), Floor("1"));
            Assert.Equal(mePlayer.PlayerState.running, player.playerState);
            Assert.Equal(1, game.currrentFloor);
            Assert.Equal(1, game.highScoreRecord);
            Assert.Equal("1", UIRoot.root.hud.playerStatBestFloor.text);

            // The floor labelled 49 (the 50th) completes a current "reach the 50th floor" mission.
            var missions = game.missionController;
            // Mission slot 0 is swapped for the Reach50Floor mission. Because the floor number is
            // read from the label, relabelling floor 2 is enough to land on "49".
            missions.currentMission[0] = missions.misssion.First(m => m.typeOfMission == missionType.Reach50Floor);
            Floor("2").floorNumText.text = "49";
            Jump();
            Wait(0.3f);
            Touch(Get<mePlLandedTrigger>(), Floor("49"));
            Assert.Equal(49, game.highScoreRecord);
            Assert.True(missions.currentMission[0].isMissionChange);
        }

        // GAPS B: Standard leaves a two-hit block whole, other helmets crack it and break it on the next hit.
        [Fact]
        public void TwoHitBlocksFollowTheHelmetsRules()
        {
            mePlayer player = StartRun();
            var head = Get<meHeadHitTriggerOnlyForBreakables>();
            meFloorBreakable[] blocks = Floor("2").GetComponentsInChildren<meFloorBreakable>();
            foreach (var b in blocks)
                b.floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
            // With the Standard helmet, two hits half a second apart leave the block active and
            // its type still twoHitBreakable.
            Touch(blocks[0], head);
            Wait(0.5f);
            Touch(blocks[0], head);
            Assert.True(blocks[0].gameObject.activeSelf);
            Assert.Equal(meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable, blocks[0].floorBreakableTypeIs);

            // With the Melon helmet, the first hit turns the block to cracked and the second
            // removes it.
            player.playerCurrentHelmet = Helmets.Melon;
            Touch(blocks[1], head);
            Wait(0.5f);
            Assert.True(blocks[1].gameObject.activeSelf);
            Assert.Equal(meFloorBreakable.FloorBrekableTypeIs.cracked, blocks[1].floorBreakableTypeIs);
            Touch(blocks[1], head);
            Assert.False(blocks[1].gameObject.activeSelf);
        }

        // J23
        [Fact]
        public void TheHelmetDrivesTheAnimationsAndAMysteryBoxGivesAnotherWithSlowMotion()
        {
            mePlayer player = StartRun(Helmets.Techno);
            // The Techno helmet gives the run and jump animations their Bikers names.
            Assert.Equal("CS_BikersH_RunAnim", Animation(player));

            meMysteryBox box = Place<meMysteryBox>("MysteryBox", Floor("1"), 0f);
            // The box is put one unit ahead of the jumping player. The helmet is still Techno
            // after the first step and has changed after the second, with the jump animation
            // switched to the new helmet.
            box.transform.position = player.transform.position + Vector3.right;
            Jump();
            Assert.Equal("CS_BikersH_jump", Animation(player));
            Engine.Step();
            Assert.Equal(Helmets.Techno, player.playerCurrentHelmet);
            Engine.Step();
            Assert.NotEqual(Helmets.Techno, player.playerCurrentHelmet);
            Assert.False(box.gameObject.activeSelf);
            Assert.NotEqual("CS_BikersH_jump", Animation(player));
            Assert.EndsWith("_jump", Animation(player));
            // The swap slows time to 0.4, and it is back to 1 within two seconds.
            Assert.Equal(0.4f, Time.timeScale);
            Wait(2);
            Assert.Equal(1f, Time.timeScale);
        }

        // J23: with the Techno helmet the stealth bar shows in the building; in stealth a missile and a bullet pass the player.
        [Fact]
        public void TechnoStealthHidesThePlayerFromMissiles()
        {
            mePlayer player = StartRun(Helmets.Techno);
            var bar = Get<UITechnoHelmetProgressBar>();
            Assert.False(bar.gameObject.activeSelf);
            Touch(InScene<mePlayerEnterIngGroundTrigger>().First(), player);
            // The stealth bar shows only once the player enters the building. In stealth, touching
            // a missile and a bullet leaves the player running.
            Assert.True(bar.gameObject.activeSelf);
            Wait(1.5f);
            Click("UITechnoHelmetProgressBar.ActivateStealthMode");
            Assert.True(player.stealthMode);
            Touch(player, InScene<meMissile>().First());
            Touch(player, InScene<meBullet>().First());
            Assert.Equal(mePlayer.PlayerState.running, player.playerState);
        }

        // J24
        [Fact]
        public void CoinsCountOnTheHudTwiceWithTheDoublerTheMagnetPullsThemAndPropsDropThem()
        {
            mePlayer player = StartRun();
            meGameManager game = meGameManager.instance;
            meCoin[] coins = Place<meCoinsPattern>(null, Floor("1"), 3f).GetComponentsInChildren<meCoin>();
            Touch(player, coins[0]);
            // The first coin adds 1. After the doubler the next coin adds 2, so the session total
            // reaches 3.
            Assert.Equal(1, game.sessionCoinValue);
            Assert.Equal("1", UIRoot.root.hud.coinTextSession.text);
            Assert.False(coins[0].gameObject.activeSelf);

            Touch(player, Place<meCoinDoubler>("CoinDoubler", Floor("1"), 0f));
            Touch(player, coins[1]);
            Assert.Equal(3, game.sessionCoinValue);

            Touch(player, Place<meCoinMagnet>("CoinMagnet", Floor("1"), 0f));
            // The player is put 2 units left of the coin. Once the magnet area touches it, within
            // half a second the coin is less than 0.2 from the player.
            player.transform.position = coins[2].transform.position + new Vector3(-2f, 0);
            Touch(Get<mePlayerMagnetArea>(), coins[2]);
            Wait(0.5f);
            Assert.True(Vector2.Distance(player.transform.position, coins[2].transform.position) < 0.2f);

            // Three contacts explode a prop into 4 reward coins; a head hit explodes an explosive into 5.
            meSofa sofa = Place<meSofa>("Sofa", Floor("2"), 3f);
            player.transform.position = sofa.transform.position - Vector3.right;
            Jump();
            Engine.Step();
            Engine.Step();
            Assert.False(sofa.gameObject.activeSelf);
            var rewards = Get<mePropsHitCoinRewardManager>();
            Assert.Equal(4, rewards.GetComponentsInChildren<meCoin>().Length);
            meExplosive explosive = Place<meExplosive>("Explosive", Floor("3"), 3f);
            Wait(1.1f);
            Touch(explosive, Get<meHeadHitForProps>());
            Wait(0.5f);
            meCoin[] dropped = rewards.GetComponentsInChildren<meCoin>();
            // The sofa's 4 reward coins plus the explosive's 5 make 9 under the reward manager.
            // The first is pulled to the player while the magnet is still on.
            Assert.Equal(9, dropped.Length);
            Assert.True(Vector2.Distance(player.transform.position, dropped[0].transform.position) < 0.2f);
            Touch(player, dropped[0]);
            Assert.Equal(5, game.sessionCoinValue);
        }

        // J25
        [Fact]
        public void PowerUpsTakeTheirStrengthFromTheUpgradeLevelTheHudBarDrainsAndTheEffectEnds()
        {
            mePlayer player = StartRun();
            var powerUps = meGameManager.instance.powerUpController.powerUp;
            // Power-ups 2 and 1 get levels 2 and 3 before pickup, so their strength is read at
            // pickup.
            powerUps[2].levelOfUpgrade = 2;
            powerUps[1].levelOfUpgrade = 3;
            UIHUD hud = UIRoot.root.hud;
            GameObject magnetArea = Get<mePlayerMagnetArea>().gameObject, shieldArea = Get<mePlayerBulletProofProtectArea>().gameObject;
            Assert.False(magnetArea.activeSelf);
            Assert.False(shieldArea.activeSelf);
            Touch(player, Place<meCoinMagnet>("CoinMagnet", Floor("1"), 0f));
            Touch(player, Place<meBulletProof>("BulletProofVest", Floor("1"), 1f));
            Touch(player, Place<meExtraLifePack>("ExtraLife", Floor("1"), 2f));
            // The extra-life pack leaves the player with 3 lives. The magnet and the shield each
            // turn on their own area.
            Assert.Equal(3, player.Lives);
            Assert.True(player.magnetActive);
            Assert.True(magnetArea.activeSelf);
            Assert.True(player.bulletProofActive);
            Assert.True(shieldArea.activeSelf);
            Wait(7.5f);
            // Fill 0.5 after 7.5 seconds fits a 15-second magnet, and 0.25 fits a 10-second
            // shield. That matches the shield ending by 10.5 seconds and the magnet by 15.5.
            Assert.Equal(0.5f, hud.magnetLoading.fillAmount, 2);
            Assert.Equal(0.25f, hud.shildLoading.fillAmount, 2);
            Wait(3f);
            Assert.False(player.bulletProofActive);
            Assert.False(shieldArea.activeSelf);
            Assert.False(hud.shieldPower.activeSelf);
            Assert.True(player.magnetActive);
            Wait(5f);
            Assert.False(player.magnetActive);
            Assert.False(magnetArea.activeSelf);
            Assert.False(hud.magnetPower.activeSelf);
        }

        // J25: the jetpack of level 1 flies 5 floors (leaving the 6th ends the flight) and lands the player running.
        [Fact]
        public void TheJetpackFliesThePlayerUpItsFloorsAndLands()
        {
            mePlayer player = StartRun();
            Touch(player, Place<meJetPack>("JetPack", Floor("1"), 0f));
            // The jetpack switches the state and the animation at once, and lifts the player about
            // 12 units in the first second.
            Assert.Equal(mePlayer.PlayerState.flyingWithJetPack, player.playerState);
            Assert.Equal("CS_NormalH_jetpack", Animation(player));
            float y = player.transform.position.y;
            Wait(1);
            Assert.Equal(y + 12f, player.transform.position.y, 0);
            meFloorBreakable block = Floor("3").GetComponentInChildren<meFloorBreakable>();
            // Even an unbreakable block is removed when the flying player touches it.
            block.floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
            Touch(block, player);
            Assert.False(block.gameObject.activeSelf);
            for (int floor = 1; floor <= 5; floor++)
                Touch(player, Floor(floor.ToString()), "OnTriggerExit2D");
            Assert.Equal(mePlayer.PlayerState.flyingWithJetPack, player.playerState);
            Touch(player, Floor("6"), "OnTriggerExit2D");
            Assert.Equal(mePlayer.PlayerState.running, player.playerState);
            Assert.Equal(RigidbodyType2D.Dynamic, player.GetComponent<Rigidbody2D>().bodyType);
            Assert.Equal("CS_NormalH_RunAnim", Animation(player));
        }

        // GAPS B: the head counts no kill for what is not an enemy (a block, a floor).
        [Fact]
        public void TheHeadCountsNoKillForWhatIsNotAnEnemy()
        {
            StartRun();
            var head = Get<mePlHeadHitTrigger>();
            // The head trigger touches a block and a floor, and the kill count must stay at 0.
            Touch(head, Floor("1").GetComponentInChildren<meFloorBreakable>());
            Touch(head, Floor("1"));
            Assert.Equal(0, meGameManager.instance.TotalEnemyKilled);
        }
    }
}
