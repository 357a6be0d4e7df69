/*
 * Drives the roof-to-parachute part of a run through the test host. Each test starts a run, sends
 * trigger messages by hand where physics contacts would occur, and moves game time on with Wait
 * and Engine.Step before checking component state. The private helpers chain in order: StartRun
 * opens a run from the menu, ReachRoof feeds chunks until the roof leaves its x of -1000,
 * JumpFromRoof frees the hostage, takes the bag and fires the three parachute triggers, and Land
 * and EnterBuilding finish the descent. Private members are read through Commands.Resolve with
 * "Type.member" paths. The second test expects the parachute tutorial on the first jump, so it
 * fails its tutorial checks if "parachuteTut" is already set.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using Spine.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RoofParachuteTests : GameTest
    {
        [Fact]
        public void TouchingTheHostageFreesItOnceCountsTheRescueAndShowsTheBag()
        {
            // Puts three missions into the active slots before the roof is reached, so the rescues
            // count against them. After the first rescue, index 4 has changed and index 51 has one
            // task done. Index 5 changes only after the second rescue.
            cs_MissionController mc = StartRun();
            mc.currentMission[0] = mc.misssion[4];
            mc.currentMission[1] = mc.misssion[5];
            mc.currentMission[2] = mc.misssion[51];
            meRoofFloor roof = ReachRoof();
            meHostage hostage = roof.hostageOnTheRoof;
            // The bag is a private field of the hostage. It stays hidden until the hostage is
            // freed.
            GameObject bag = (GameObject)Commands.Resolve(hostage, "meHostage.parachuteBag");
            Assert.EndsWith("Tied", HostageAnimation(hostage));
            Assert.False(bag.activeSelf);

            // Two touches check that freeing happens once: TotalHostageRescue must still read 1
            // afterwards.
            Touch(hostage.gameObject);
            Touch(hostage.gameObject);
            // The 0.2 s gives the animation time to switch to "Free" and the hostage's AudioSource
            // time to start.
            Wait(0.2f);
            Assert.EndsWith("Free", HostageAnimation(hostage));
            Assert.True(hostage.GetComponent<AudioSource>().isPlaying);
            Assert.True(bag.activeSelf);
            Assert.Equal(1, meGameManager.instance.TotalHostageRescue);
            Assert.True(mc.misssion[4].isMissionChange);
            Assert.Equal(1, mc.misssion[51].currentCompleteTask);
            Assert.False(mc.misssion[5].isMissionChange);

            // the next building's roof: a pattern of its own, the wall up and the hostage tied again
            Land();
            // The same roof object is reused on the next building, so the `roof` and `hostage`
            // references stay valid after it moves.
            Wait(1.5f);
            ReachRoof();
            // The roof's 12 tiles must match one of the five patterns RoofPattern builds. For
            // example, pattern 3 gives seven one-hit tiles followed by five two-hit tiles.
            Assert.Contains(new[] { 1, 2, 3, 7, 8 }.Select(p => RoofPattern(p, 12)), p => p.SequenceEqual(Pattern(roof)));
            Assert.True(((GameObject)Commands.Resolve(hostage, "meHostage.rightSideFloorWall")).activeSelf);
            Assert.EndsWith("Tied", HostageAnimation(hostage));
            // A single touch on the reset hostage raises the rescue count to 2.
            Touch(hostage.gameObject);
            Wait(0.2f);
            Assert.Equal(2, meGameManager.instance.TotalHostageRescue);
            Assert.True(mc.misssion[5].isMissionChange);
        }

        [Fact]
        public void TheBagJumpOpensTheParachuteCollectsCoinsAndLandsInTheNextBuilding()
        {
            cs_MissionController mc = StartRun();
            // Only slot 0 is set here. The mission at index 15 must change on the second building
            // entrance, not the first.
            mc.currentMission[0] = mc.misssion[15];
            mePlayer player = Get<mePlayer>();
            Rigidbody2D body = player.GetComponent<Rigidbody2D>();
            meRoofFloor roof = ReachRoof();
            Touch(roof.hostageOnTheRoof.gameObject);
            Wait(0.2f);
            GameObject bag = (GameObject)Commands.Resolve(roof.hostageOnTheRoof, "meHostage.parachuteBag");
            GameObject wall = (GameObject)Commands.Resolve(roof.hostageOnTheRoof, "meHostage.rightSideFloorWall");
            // Taking the bag hides it at once, before any time passes.
            Touch(bag);
            Assert.False(bag.activeSelf);
            // At 0.4 s the jump is in its slow-motion phase: the time scale is below 1, the wall
            // is gone and the fade targets the parachute-landing clip.
            Wait(0.4f);
            // slow motion, the wall broken, the falling music
            Assert.True(Time.timeScale < 1);
            Assert.False(wall.activeSelf);
            Assert.Equal("bgMusic_ParachuteLanding", Commands.Resolve("AudioFadeOutFadeIn.fadeToAudioClip.name"));
            // A further 1.4 s (1.8 s after the bag) must bring the time scale back to 1. By then
            // the player is moving upward off the roof in the parachute state, and every live
            // chunk and the roof have moved to x -1000.
            Wait(1.4f);
            Assert.Equal(1f, Time.timeScale);
            Assert.True(player.isJumpingFromRoof);
            Assert.True(body.velocity.y > 0);
            Assert.Equal(mePlayer.PlayerState.fallingFromBuildingWithParachute, player.playerState);
            Assert.All(Live(), c => Assert.Equal(-1000, c.transform.position.x));
            Assert.Equal(-1000, roof.transform.position.x);
            Wait(1f);
            // Each index in patternNumList selects a pooled coin pattern. The pattern at each
            // position must sit on the matching spawn point, in the same order.
            cs_ParachuteCoinManager coins = Get<mePCG_ChunkController>().parachuteAreaController.GetComponentInChildren<cs_ParachuteCoinManager>();
            List<GameObject> patterns = coins.patternNumList.Select(i => ((List<GameObject>)Commands.Resolve(coins, "cs_ParachuteCoinManager.pooledCoinPatterns"))[i]).ToList();
            Assert.Equal(coins.coinSpawnPoint.Select(p => p.transform.position), patterns.Select(p => p.transform.position));

            // the start trigger at the roof's edge, the open trigger and the normal fall trigger, as the player falls
            meParachuteAreaController area = Get<mePCG_ChunkController>().parachuteAreaController;
            // The start trigger makes the player's capsule a trigger, so it passes through
            // geometry while falling.
            Touch(area.GetComponentInChildren<meParachuteStartTrigger>().gameObject);
            Assert.True(player.GetComponent<CapsuleCollider2D>().isTrigger);
            Touch(Get<meParachuteOpenTrigger>().gameObject);
            Assert.EndsWith("Parachute_Open", ((SkeletonAnimation)Commands.Resolve("mePlayerAnimationController.playerParachuteSkeletonAnimation")).AnimationName);
            Touch(area.GetComponentInChildren<meParachuteNormalFallTrigger>().gameObject);
            // One step lets the normal-fall trigger's drag and steering changes take effect before
            // they are checked.
            Engine.Step();
            Assert.Equal(Commands.Resolve("mePlayer.withParachuteLinearDrag"), body.drag);
            Assert.True(player.GetComponent<meParachuteControls>().enabled);
            // the first time, the tutorial stops time until its close button
            cs_tutorial tutorial = Get<cs_tutorial>();
            Assert.True(tutorial.root.activeSelf);
            Assert.Equal("Tap", tutorial.HandFTU.AnimationState.GetCurrent(0).AnimationName);
            // After a second with the tutorial open, time must be fully stopped (scale 0). It
            // resumes only when HideRoot is clicked.
            Wait(1f);
            Assert.Equal(0f, Time.timeScale);
            Click("cs_tutorial.HideRoot");
            Assert.Equal(1f, Time.timeScale);
            Assert.False(tutorial.root.activeSelf);
            // The PlayerPrefs flag records that the tutorial was seen. The next test relies on it
            // to skip the tutorial on a later jump.
            Assert.Equal(1, PlayerPrefs.GetInt("parachuteTut"));

            // Collects only colliders tagged "PCoin" and sends each to the player directly. Each
            // must add one coin, so the session total equals the count, and each coin must be
            // hidden once collected.
            List<Collider2D> pcoins = patterns.SelectMany(p => p.transform.GetComponentsInChildren<Collider2D>()).Where(c => c.tag == "PCoin").ToList();
            foreach (Collider2D c in pcoins)
                Engine.SendMessage(player.gameObject, "OnTriggerEnter2D", c);
            Assert.Equal(pcoins.Count, meGameManager.instance.sessionCoinValue);
            Assert.All(pcoins, c => Assert.False(c.gameObject.activeSelf));

            // landing: the parachute off, the next building built, the coins put back
            Touch(Get<meCameraController>().parachusteLandingCheckTrigger);
            // The landing check returns the player to running, clears the bag reference and turns
            // off parachute steering.
            Assert.Equal(mePlayer.PlayerState.running, player.playerState);
            Assert.Null(player.meParachuteBag);
            Assert.False(player.GetComponent<meParachuteControls>().enabled);
            // After Land, the capsule is solid again, the next building starts at x 30, and the
            // coins are reactivated with their patterns moved back to x -1000.
            Land();
            Assert.False(player.GetComponent<CapsuleCollider2D>().isTrigger);
            Assert.Equal(30, Get<mePCG_ChunkController>().nextBuildingXpos);
            Assert.All(pcoins, c => Assert.True(c.gameObject.activeSelf));
            Assert.All(patterns, p => Assert.Equal(-1000, p.transform.position.x));

            // the entrance brings the player in; entering the third building counts its mission
            EnterBuilding();
            meGroundFloor floor = (meGroundFloor)Commands.Resolve("mePCG_ChunkController.groundFloor");
            // A precision of 0 compares x rounded to whole units. The player must also be six
            // units above the ground floor, with click control off.
            Assert.Equal(30, player.transform.position.x, 0);
            Assert.Equal(floor.transform.position.y + 6, player.transform.position.y);
            Assert.False(player.GetComponent<meClickControl>().enabled);
            Assert.Equal("bgMusic_BuildingEntring", Commands.Resolve("AudioFadeOutFadeIn.fadeToAudioClip.name"));
            // One entrance is not yet enough for this mission. A second landing and entrance below
            // complete it.
            Assert.False(mc.misssion[15].isMissionChange);
            Land();
            EnterBuilding();
            Assert.True(mc.misssion[15].isMissionChange);
        }

        [Fact]
        public void TheParachuteSteersAsToggledAndALaterJumpSkipsTheTutorial()
        {
            StartRun();
            mePlayer player = Get<mePlayer>();
            JumpFromRoof();
            // Closes the tutorial opened by the first jump so that time runs again.
            Click("cs_tutorial.HideRoot");
            // the tutorial's steering choice starts on taps: holding right of the camera steers right
            float x = player.transform.position.x;
            // Holds the mouse at 90% of the screen width, mid-height, for 0.3 s. The player's x
            // must grow.
            Input.PressMouse(0, new Vector3(Screen.width * 0.9f, Screen.height / 2f));
            Wait(0.3f);
            Assert.True(player.transform.position.x > x);
            // Releasing and stepping once ends the hold before the control scheme changes.
            Input.ReleaseMouse(0, Input.mousePosition);
            Engine.Step();

            // a swipe to the left pushes right
            Click("ToggleControl.OnClick Swipe");
            // Choosing swipe turns off the click control.
            Assert.False(player.GetComponent<meClickControl>().enabled);
            Engine.Step();
            // The touch starts at x 400 and ends at x 100, a 300-pixel leftward swipe, and must
            // leave a positive x velocity.
            Input.AddTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(400, 300) });
            Engine.Step();
            Input.AddTouch(new Touch { phase = TouchPhase.Ended, position = new Vector2(100, 300) });
            Engine.Step();
            Assert.True(player.GetComponent<Rigidbody2D>().velocity.x > 0);
            // at 120 frames a second, more than the physics steps, a swipe to the right pushes left
            float vx = player.GetComponent<Rigidbody2D>().velocity.x;
            Input.AddTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(100, 300) });
            // Each swipe phase gets its own 1/120 s frame. The opposite swipe must lower the x
            // velocity below its previous value.
            Engine.Step(1f / 120f);
            Input.AddTouch(new Touch { phase = TouchPhase.Ended, position = new Vector2(400, 300) });
            Engine.Step(1f / 120f);
            Assert.True(player.GetComponent<Rigidbody2D>().velocity.x < vx);

            // a tilt to the left steers left; a slight one doesn't steer
            Click("ToggleControl.OnClick Gyro");
            // Choosing gyro turns off the swipe control.
            Assert.False(player.GetComponent<meSwipeControl>().enabled);
            x = player.transform.position.x;
            // A tilt of -0.05 must leave x exactly unchanged, while -0.5 must move the player left
            // within 0.3 s.
            Input.acceleration = new Vector3(-0.05f, 0, 0);
            Wait(0.3f);
            Assert.Equal(x, player.transform.position.x);
            Input.acceleration = new Vector3(-0.5f, 0, 0);
            Wait(0.3f);
            Assert.True(player.transform.position.x < x);
            // Resets the tilt so later steps are not steered.
            Input.acceleration = Vector3.zero;

            // landed and in the next building, the parachute's steering is off; the next jump opens on tilt, time running
            Touch(Get<meCameraController>().parachusteLandingCheckTrigger);
            Land();
            EnterBuilding();
            // Entering the building turns the gyro control off.
            Assert.False(player.GetComponent<meGyroControl>().enabled);
            Wait(1f);
            // On the second jump the tutorial stays hidden, time runs at 1, and the gyro control
            // comes back on as the chosen scheme.
            JumpFromRoof();
            Assert.Equal(1f, Time.timeScale);
            Assert.False(Get<cs_tutorial>().root.activeSelf);
            Assert.True(player.GetComponent<meGyroControl>().enabled);
        }

        // meNextBuildingGround.cs:18: three seconds after the player lands on the ground beside the next building.
        [Fact]
        public void LandingOnTheNextBuildingsGroundBringsTheCameraToItsX()
        {
            // Launches without pressing Play, so the player is enabled by hand.
            Launch();
            Get<mePlayer>().gameObject.SetActive(true);    // as Play does
            Wait(1.5f);
            Land();
            meCameraController camera = Get<meCameraController>();
            // The camera is put into the parachute-landing state before the ground contact.
            camera.SetMovementState(MovementState.parachuteLand);
            GameObject ground = (GameObject)Commands.Resolve("mePCG_ChunkController.parachuteAreaGround.camAndParachuteTrigger");
            // The ground object reports a collision with the player, as physics would on landing.
            Touch(ground.transform, Get<mePlayer>(), "OnCollisionEnter2D");
            // Brackets the delay: at 2.9 s the camera's x is not yet 30, and at 3.1 s it is.
            Wait(2.9f);
            Assert.NotEqual(30, camera.transform.position.x);
            Wait(0.2f);
            Assert.Equal(30, camera.transform.position.x);
        }

        /// <summary>
        /// Launches with the story seen and waits 6 s for the menu. It then presses Play and waits
        /// 1.5 s for the run to start before returning the mission controller.
        /// </summary>
        private static cs_MissionController StartRun()
        {
            LaunchStorySeen();
            Wait(6);
            Click("UIMenu.OnPlayButtonClicked");
            Wait(1.5f);
            return Get<cs_MissionController>();
        }

        // Enters chunks until the roof is placed on top of the building.
        private static meRoofFloor ReachRoof()
        {
            // roofFloor is private, so it is read by path. It sits at x -1000 until a building's
            // top is placed.
            meRoofFloor roof = (meRoofFloor)Commands.Resolve("mePCG_ChunkController.roofFloor");
            while (roof.transform.position.x == -1000)
            {
                // Each pass sends the player's collider into the first live chunk's trigger, as
                // entering it would, then waits 0.2 s for the next chunks to be placed.
                Engine.SendMessage(Live()[0].gameObject, "OnTriggerEnter2D", Get<mePlayer>().GetComponent<Collider2D>());
                Wait(0.2f);
            }
            return roof;
        }

        // The hostage, the bag, then the start trigger at the roof's edge, the open trigger and the normal fall trigger.
        private static void JumpFromRoof()
        {
            meRoofFloor roof = ReachRoof();
            Touch(roof.hostageOnTheRoof.gameObject);
            Wait(0.2f);
            Touch((GameObject)Commands.Resolve(roof.hostageOnTheRoof, "meHostage.parachuteBag"));
            // 2.5 s is longer than the 1.8 s the slow-motion phase takes, so time is back at scale
            // 1 before the triggers fire.
            Wait(2.5f);
            meParachuteAreaController area = Get<mePCG_ChunkController>().parachuteAreaController;
            Touch(area.GetComponentInChildren<meParachuteStartTrigger>().gameObject);
            Touch(Get<meParachuteOpenTrigger>().gameObject);
            Touch(area.GetComponentInChildren<meParachuteNormalFallTrigger>().gameObject);
            // One step applies the normal-fall trigger's drag and control changes.
            Engine.Step();
        }

        private static void Land()
        {
            // The true argument also finds the trigger when it is inactive.
            Touch(Get<mePCG_ChunkController>().parachuteAreaGround.GetComponentInChildren<meGameplayTrigger3>(true).gameObject);
        }

        private static void EnterBuilding()
        {
            meGroundFloor floor = (meGroundFloor)Commands.Resolve("mePCG_ChunkController.groundFloor");
            // Fires the entrance trigger, then waits 0.6 s for the player to be placed inside and
            // the music fade to begin.
            Touch(floor.GetComponentInChildren<mePlayerEnterIngGroundTrigger>().gameObject);
            Wait(0.6f);
        }

        // The player touches the object, as the physics would report it.
        private static void Touch(GameObject thing)
        {
            // Every "touch" in these tests is this direct message with the player's collider as
            // the argument.
            Engine.SendMessage(thing, "OnTriggerEnter2D", Get<mePlayer>().GetComponent<Collider2D>());
        }

        private static List<meChunk> Live()
        {
            // The live chunks are held in a private list of the chunk controller.
            return (List<meChunk>)Commands.Resolve("mePCG_ChunkController.fourChunks");
        }

        private static string HostageAnimation(meHostage hostage)
        {
            // Single throws unless the hostage has exactly one skeleton animation among its
            // children.
            return hostage.GetComponentsInChildren<SkeletonAnimation>().Single().AnimationName;
        }

        private static int[] Pattern(meRoofFloor roof)
        {
            // The tile types are read in child order, which must match the left-to-right order
            // RoofPattern produces.
            return roof.GetComponentsInChildren<meFloorBreakable>().Select(b => (int)b.floorBreakableTypeIs).ToArray();
        }

        // meRoofFloor's patterns: all one-hit (1), all two-hit (2), or the first 7, 4 or 6 one-hit and the rest two-hit.
        private static int[] RoofPattern(int pattern, int tiles)
        {
            // Any pattern other than 1, 2, 3 or 7 falls through to 6. For pattern 7 with 12 tiles,
            // oneHit is 4, giving four one-hit values followed by eight two-hit values.
            int oneHit = pattern == 1 ? tiles : pattern == 2 ? 0 : pattern == 3 ? 7 : pattern == 7 ? 4 : 6;
            int one = (int)meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable, two = (int)meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
            return Enumerable.Range(0, tiles).Select(i => i < oneHit ? one : two).ToArray();
        }
    }
}
