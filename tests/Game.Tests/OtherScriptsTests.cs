/*
 * Runs the demo scripts of the host's second scene (index 1) and a few parts of the game scene for
 * set times. It then compares positions, scales, labels and counts with what those scripts' own
 * arithmetic gives. Fields that are not public are read through Commands.Resolve with
 * "Class.member" paths. Random.InitState seeds make the shuffle and the chunk picks repeat from
 * run to run, so the exact expected orders and values hold.
 */
using System.Collections.Generic;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>J41: the scripts that live on an object of their own, in the host's second scene ("others"), and the
    /// background and coin label of the game's scene.</summary>
    public class OtherScriptsTests : GameTest
    {
        [Fact]
        public void DemoScriptsRunAsTheirCodeSays()
        {
            Scene.Launch(1);
            // The 1280-by-1080 screen is the base for both the GUI box's steps and the camera's
            // viewport rect checked below.
            Screen.SetResolution(1080, 1280);
            Engine.Run(1f);
            // After one second the bounce sits at height 1 and the ping-pong value reads 7.
            Assert.Equal(1f, Get<SimpleBounce>().transform.position.y, 3);
            Assert.Equal(7f, Commands.Resolve("PingPongDemo.value"));
            // One second of scrolling moves the object 0.1 to the right and 0.1 down.
            Assert.Equal(0.1f, Get<meScrollUsingMovement>().transform.position.x, 3);
            Assert.Equal(-0.1f, Get<meScrollUsingMovement>().transform.position.y, 3);
            Transform scroll = Get<meScrollUsingMovement>().transform;    // turned a quarter, it moves along its own axes
            // Turned 90 degrees about z, the local step (0.1, -0.1) becomes the world step (0.1,
            // 0.1). Added to (0.1, -0.1), that gives (0.2, 0).
            scroll.rotation = Quaternion.Euler(0, 0, 90);
            Engine.Run(1f);
            Assert.Equal(0.2f, scroll.position.x, 3);
            Assert.Equal(0f, scroll.position.y, 3);
            Assert.Contains("(0.0, 0.0, 0.0)", GUI.Shown);
            for (int i = 0; i < 2; i++)
            {
                GUI.Click("-->");    // each press moves the box one fifth of the screen further
                Engine.Step();
            }
            // Two presses at one fifth of 1080 each put xPOs at 2 × 1080 / 5 = 432.
            Assert.Equal(2 * 1080 / 5, (int)Commands.Resolve("GUIPositions.xPOs"));
            Rect view = Get<ControllingCameraAspectScript>().GetComponent<Camera>().rect;
            // The viewport starts at 1/6 and is 2/3 wide, leaving 1/6 at each side, since 1/6 +
            // 2/3 + 1/6 = 1.
            Assert.Equal(1f / 6f, view.x, 4);
            Assert.Equal(2f / 3f, view.width, 4);
            for (int i = 0; i < 20; i++)
            {
                Input.PressMouse(0, Vector3.zero);
                Engine.Step();
                // Across 20 clicks the counter only ever shows 3 or 5.
                Assert.Contains(Get<FPS_Counter>().currentNumber, new[] { 3, 5 });
            }

            // After 11 more seconds the fractal has grown to 13 parts, each with a mesh. Its
            // second child sits 0.75 to the right at half scale.
            Engine.Run(11f);
            List<Fractal> fractals = Engine.SceneObjects().Select(o => o.GetComponent<Fractal>()).Where(f => f != null).ToList();
            Assert.Equal(13, fractals.Count);
            Assert.All(fractals, f => Assert.NotNull(f.GetComponent<MeshFilter>().mesh));
            Transform right = Get<Fractal>().transform.GetChild(1);
            Assert.Equal(new Vector3(0.75f, 0f, 0f), right.localPosition);
            Assert.Equal(0.5f, right.localScale.x);
            // Only the direction of the nucleon's velocity is checked: toward negative x, with no
            // y part.
            Vector3 pull = (Vector3)Commands.Resolve("Nucleon.body.velocity");
            Assert.True(pull.x < 0f && pull.y == 0f);
            // Checks that no exception or error line was logged at any point during the run.
            Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("Exception") || l.StartsWith("Error"));
        }

        [Fact]
        public void BackgroundFitsTheScreenAsTheDeviceTurnsAndCoinLabelShowsTheCoins()
        {
            Launch();
            UIBGScale bg = Get<UIBGScale>();
            float portrait = bg.transform.localScale.x;
            Screen.SetResolution(1280, 720);
            Input.deviceOrientation = DeviceOrientation.FaceUp;
            Engine.Step();
            // FaceUp counts as neither portrait nor landscape, so even at 1280 by 720 the scale is
            // left as it was.
            Assert.Equal(portrait, bg.transform.localScale.x);
            float height = bg.cam.orthographicSize * 2;    // the sprite is 1 wide
            Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
            Engine.Step();
            // In landscape the width is refit to the screen. Width = 2 × orthographicSize / 720 ×
            // 1280, so a size of 5 gives about 17.78.
            Assert.Equal(height / 720f * 1280f, bg.transform.localScale.x, 3);

            Text label = (Text)Commands.Resolve("UICoins._coinsText");
            // The coin label starts at 100000 and follows a write to Coins at once, without an
            // engine step.
            Assert.Equal("100000", label.text);
            meGameDataManager.Instance.Coins = 250;
            Assert.Equal("250", label.text);
        }

        [Fact]
        public void UIWidgetsSizeScaleAndAnimate()
        {
            Scene.Launch(1);
            Engine.Step();
            UIScaleDelta row = Get<UIScaleDelta>();
            // CalculateChild is called directly. It gives the row a size of 240 by 100 and moves
            // it to (0, 10).
            row.CalculateChild();
            Assert.Equal(new Vector2(240f, 100f), ((RectTransform)row.transform).sizeDelta);
            Assert.Equal(new Vector2(0f, 10f), ((RectTransform)row.transform).anchoredPosition);

            UIButtonAnimation button = Get<UIButtonAnimation>();
            // PopOut drops the scale to 0 and regrows it to 1 within a second. Pressing grows it
            // to 1.2, and releasing returns it to 1.
            button.PopOut();
            Assert.Equal(0f, button.transform.localScale.x);
            Engine.Run(1f);
            Assert.Equal(1f, button.transform.localScale.x, 4);
            button.OnPointerDown(new PointerEventData());
            Engine.Run(2f);
            Assert.Equal(1.2f, button.transform.localScale.x, 2);
            button.OnPointerUp(new PointerEventData());
            Engine.Run(2f);
            Assert.Equal(1f, button.transform.localScale.x, 2);

            Get<UIAnimate>().OnPointerClick(new PointerEventData());
            // A click sets exactly one animator trigger, Tap.
            Assert.Equal(new[] { "Tap" }, Get<UIAnimate>().GetComponent<Animator>().Triggers);
        }

        [Fact]
        public void ShuffleKeepsTheItemsAndCipherRoundTrips()
        {
            // Seed 7 fixes the shuffle. The order changes, but sorting gives back all 20 values,
            // so none was lost or duplicated.
            Random.InitState(7);
            List<int> items = Enumerable.Range(0, 20).ToList();
            items.Shuffle();
            Assert.NotEqual(Enumerable.Range(0, 20), items);
            Assert.Equal(Enumerable.Range(0, 20), items.OrderBy(i => i));

            string secret = Cipher.Encrypt("tower runner test text");
            // Only checks that the encrypted text differs from the input and decrypts back to it.
            Assert.NotEqual("tower runner test text", secret);
            Assert.Equal("tower runner test text", Cipher.Decrypt(secret));
        }

        [Fact]
        public void OldGeneratorsLayTheirFloors()
        {
            Scene.Launch(1);
            Engine.Run(2.1f);
            mePCG_Controller pcg = Get<mePCG_Controller>();
            List<meChunk> shown = pcg.GetComponentsInChildren<meChunk>().OrderBy(c => c.transform.position.y).ToList();
            // After 2.1 seconds three chunks stand 18.85 apart, starting at 5.8. The debug labels
            // number them 1 to 3 from the lowest.
            Assert.Equal(new[] { 5.8f, 24.65f, 43.5f }, shown.Select(c => (float)System.Math.Round(c.transform.position.y, 2)));
            Assert.Equal(5, shown[0].GetComponentsInChildren<meFloor>().Length);
            Assert.Equal("3 : " + shown[2].name, Commands.Resolve("mePCG_Controller.upperChunk.text"));
            Assert.Equal("2 : " + shown[1].name, Commands.Resolve("mePCG_Controller.middleChunk.text"));
            Assert.Equal("1 : " + shown[0].name, Commands.Resolve("mePCG_Controller.lowerChunk.text"));
            Transform ground = ((Component)Commands.Resolve("mePCG_Controller.groundFloor")).transform;
            Assert.True(ground.gameObject.activeSelf);
            Transform parachuteArea = (Transform)Commands.Resolve("mePCG_Controller.parachuteAreaGround");
            Assert.Equal(new Vector3(10f, 0f, 0f), parachuteArea.position);
            Assert.True(parachuteArea.GetChild(0).gameObject.activeInHierarchy);
            // Moving to the next building hides every chunk shown so far and moves the ground to x
            // = 20. Within 1.1 seconds three chunks stand there.
            pcg.GenerateNextBuildingAndDeactivatePrevious();
            Assert.All(shown, c => Assert.False(c.gameObject.activeSelf));
            Assert.Equal(20f, ground.position.x);
            Engine.Run(1.1f);
            Assert.Equal(3, pcg.GetComponentsInChildren<meChunk>().Count(c => c.transform.position.x == 20f));

            Transform building = (Transform)Commands.Resolve("meFloorsManager.currentBuildingFloors");
            // The current building has five floors 5.8 apart, the first at 5.8.
            Assert.Equal(new[] { 5.8f, 11.6f, 17.4f, 23.2f, 29f }, Enumerable.Range(0, building.childCount).Select(i => (float)System.Math.Round(building.GetChild(i).position.y, 2)).OrderBy(y => y));

            // ActivateCoin turns on one coin parent at the given point with 3 coins. Their
            // colliders start off and are on again after 0.6 seconds.
            Get<meCoinsManager>().ActivateCoin(3, new Vector2(4f, 9f));
            meCoinsParent coins = ((meCoinsParent[])Commands.Resolve("meCoinsManager.coinParents")).Single(p => p.gameObject.activeSelf);
            Assert.Equal(new Vector3(4f, 9f, 0f), coins.transform.position);
            meCoin[] its = coins.GetComponentsInChildren<meCoin>(true);
            Assert.Equal(3, its.Count(c => c.gameObject.activeSelf));
            Assert.False(its[0].GetComponent<BoxCollider2D>().enabled);
            Engine.Run(0.6f);
            Assert.True(its[0].GetComponent<BoxCollider2D>().enabled);

            Get<meGenerate100Floors>().gameObject.SendMessage("Generate100Floors");
            Transform hundred = (Transform)Commands.Resolve("meGenerate100Floors._100FloorsParent");
            Assert.Equal(100, hundred.childCount);
            // The 100 floors stand 3.77 apart from 0, so the last sits at 3.77 × 99 = 373.23.
            Assert.Equal(3.77f * 99, hundred.GetChild(99).position.y, 2);
        }

        // The older generator steps through each building's mix from its first entry, the last entry taking the chunk
        // that the quotas leave over, and a new building begins with the chunk that the last one left unused.
        [Fact]
        public void OldGeneratorFollowsEachBuildingsMixAndPicksTheChunkUsedLeast()
        {
            Scene.Launch(1);
            // Seed 3, together with two equal 50 percent quotas of chunk type 0 in every
            // building's first mix entry, makes the picks repeatable.
            Random.InitState(3);
            foreach (Building b in (Building[])Commands.Resolve("mePCG_Controller.buildings"))
                b.noOfChunkSuffle[0] = new ChunkSuffling { chunksTypePercentage = new[] { 50, 50 }, chunksType = new[] { 0, 0 } };
            mePCG_Controller pcg = Get<mePCG_Controller>();
            meChunk[] chunks = pcg.GetComponentsInChildren<meChunk>(true);
            Engine.Run(1.1f);
            Assert.Equal(3, chunks.Count(c => c.gameObject.activeSelf));
            Assert.Equal(1, pcg.baseIndex);
            // After the first building exactly one chunk has never been used. It is the one the
            // next building must start with.
            meChunk unused = chunks.Single(c => c.chunkBoredomValue == 0);

            pcg.GenerateNextBuildingAndDeactivatePrevious();
            Engine.Run(1.1f);
            Assert.Equal(1, pcg.baseIndex);
            Assert.Equal(new Vector3(20f, 5.8f, 0f), unused.transform.position);
            // Two buildings of three chunks make six uses, spread over the four chunks as 1, 1, 2
            // and 2.
            Assert.Equal(new[] { 1, 1, 2, 2 }, chunks.Select(c => c.chunkBoredomValue).OrderBy(v => v));
        }
    }
}
