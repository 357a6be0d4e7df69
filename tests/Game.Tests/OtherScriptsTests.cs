using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>J41: the scripts that live on an object of their own, each in a scene of its own run by the stand-in.</summary>
    public class OtherScriptsTests : GameTest
    {
        [Fact]
        public void DemoScriptsRunAsTheirCodeSays()
        {
            Engine.Reset();
            Fractal fractal = Add<Fractal>("Fractal");
            fractal.maxDepth = 2;
            fractal.childScale = 0.5f;
            fractal.mesh = new Mesh();
            Nucleon nucleon = Add<Nucleon>("Nucleon");
            nucleon.attractionForce = 2f;
            nucleon.transform.localPosition = new Vector3(1f, 0f, 0f);
            SimpleBounce bounce = Add<SimpleBounce>("SimpleBounce");
            PingPongDemo pingPong = Add<PingPongDemo>("PingPongDemo");
            Set(pingPong, "_Value", 7f);
            meScrollUsingMovement scroll = Add<meScrollUsingMovement>("Scroll");
            scroll.scrollType = meScrollUsingMovement.ScrollType.horizontalRightVerticalDown;
            FPS_Counter counter = Add<FPS_Counter>("FPS_Counter");
            GUIPositions guiPositions = Add<GUIPositions>("GUIPositions");
            guiPositions.transform.position = new Vector3(1f, 2f, 0f);
            Add<ColorPointTester>("ColorPointTester");
            Add<CoroutineTest>("CoroutineTest");
            Add<Test3>("Test3");
            Add<Test4>("Test4");
            Grid grid = Add<Grid>("Grid");
            Add<Camera>("Camera").tag = "MainCamera";

            Engine.Run(1f);
            Assert.Equal(1f, bounce.transform.position.y, 3);
            Assert.Equal(7f, (float)Get(pingPong, "value"));
            Assert.Equal(0.1f, scroll.transform.position.x, 3);
            Assert.Equal(-0.1f, scroll.transform.position.y, 3);
            Assert.Contains("(1.0, 2.0, 0.0)", GUI.Shown);
            for (int i = 0; i < 20; i++)
            {
                Input.PressMouse(0, Vector3.zero);
                Engine.Step();
                Assert.Contains(counter.currentNumber, new[] { 3, 5 });
            }
            Assert.True(Engine.SendMessage(grid.gameObject, "OnDrawGizmos", null));

            Engine.Run(11f);
            List<Fractal> fractals = Engine.SceneObjects().Select(o => o.GetComponent<Fractal>()).Where(f => f != null).ToList();
            Assert.Equal(13, fractals.Count);
            Assert.All(fractals, f => Assert.NotNull(f.GetComponent<MeshFilter>().mesh));
            Transform right = fractal.transform.GetChild(1);
            Assert.Equal(new Vector3(0.75f, 0f, 0f), right.localPosition);
            Assert.Equal(0.5f, right.localScale.x);
            Vector3 pull = (Vector3)typeof(Rigidbody).GetField("velocity", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(nucleon.GetComponent<Rigidbody>());
            Assert.True(pull.x < 0f && pull.y == 0f);
            Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("Exception") || l.StartsWith("Error"));
        }

        [Fact]
        public void CameraAndBackgroundFitTheScreenAndItsTurns()
        {
            Engine.Reset();
            Screen.SetResolution(720, 1440);
            Camera tall = Add<ControllingCameraAspectScript>("Tall", typeof(Camera)).GetComponent<Camera>();
            Engine.Step();
            Screen.SetResolution(1080, 1280);
            Camera wide = Add<ControllingCameraAspectScript>("Wide", typeof(Camera)).GetComponent<Camera>();
            Engine.Step();
            Assert.Equal(1f / 18f, tall.rect.y, 4);
            Assert.Equal(8f / 9f, tall.rect.height, 4);
            Assert.Equal(1f, tall.rect.width);
            Assert.Equal(1f / 6f, wide.rect.x, 4);
            Assert.Equal(2f / 3f, wide.rect.width, 4);
            Assert.Equal(1f, wide.rect.height);

            Screen.SetResolution(720, 1280);
            Input.deviceOrientation = DeviceOrientation.Portrait;
            Add<DeviceChange>("DeviceChange");
            UIBGScale bg = Add<UIBGScale>("Background");
            bg.rootObject = bg.transform;
            bg.cam = Add<Camera>("Camera");
            bg.spriteImage = Add<SpriteRenderer>("Sprite");
            bg.spriteImage.sprite = new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(10f, 20f, 0f)) };
            bg.LoadingBG = new Sprite { bounds = new Bounds(Vector3.zero, new Vector3(5f, 5f, 0f)) };
            Engine.Step();
            Assert.Equal(0.5625f, bg.transform.localScale.x, 4);

            Screen.SetResolution(1280, 720);
            Input.deviceOrientation = DeviceOrientation.FaceUp;
            Engine.Step();
            Assert.Equal(0.5625f, bg.transform.localScale.x, 4);
            Input.deviceOrientation = DeviceOrientation.LandscapeLeft;
            Engine.Step();
            Assert.Equal(10f / 720f * 1280f / 10f, bg.transform.localScale.x, 4);
            bg.SetLoadingBG();
            Assert.Equal(10f / 720f * 1280f / 5f, bg.transform.localScale.y, 4);
        }

        [Fact]
        public void UIWidgetsSizeScaleAnimateAndFilter()
        {
            Engine.Reset();
            UIScaleDelta row = AddUI<UIScaleDelta>("Row", typeof(GridLayoutGroup));
            UIScaleDelta column = AddUI<UIScaleDelta>("Column", typeof(GridLayoutGroup));
            column.scaleArea = UIScaleDelta.ScaleArea.HEIGHT;
            foreach (UIScaleDelta grid in new[] { row, column })
            {
                grid.GetComponent<GridLayoutGroup>().cellSize = new Vector2(100f, 50f);
                for (int i = 0; i < 3; i++)
                    new GameObject("Cell").transform.parent = grid.transform;
                grid.transform.GetChild(2).gameObject.SetActive(false);
                grid.CalculateChild();
            }
            RectTransform rowRect = (RectTransform)row.transform;
            Assert.Equal(new Vector2(240f, 50f), rowRect.sizeDelta);
            Assert.Equal(new Vector2(0f, 10f), rowRect.anchoredPosition);
            Assert.Equal(new Vector2(100f, 150f), ((RectTransform)column.transform).sizeDelta);

            UIButtonAnimation button = Add<UIButtonAnimation>("Button");
            button.onClickEvents = new UnityEngine.Events.UnityEvent();
            button.popCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 0.8f), new Keyframe(1f, 0.8f));
            button.PopOut();
            Assert.Equal(0f, button.transform.localScale.x);
            Engine.Run(1f);
            Assert.Equal(0.8f, button.transform.localScale.x, 4);
            button.maxScale = new Vector3(1.2f, 1.2f, 1f);
            button.OnPointerDown(new PointerEventData());
            Engine.Run(2f);
            Assert.Equal(1.2f, button.transform.localScale.x, 2);
            button.OnPointerUp(new PointerEventData());
            Engine.Run(2f);
            Assert.Equal(1f, button.transform.localScale.x, 2);

            UIAnimate animate = Add<UIAnimate>("Animated", typeof(Animator));
            animate.tapAnimationName = "Tap";
            Engine.Step();
            animate.OnPointerClick(new PointerEventData());
            Assert.Equal(new[] { "Tap" }, animate.GetComponent<Animator>().Triggers);

            AlphaRaycastFilter filter = AddUI<AlphaRaycastFilter>("Filtered", typeof(Image));
            filter.GetComponent<Image>().sprite = new Sprite();
            Assert.True(filter.IsRaycastLocationValid(new Vector2(10f, 10f), null));
            Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("Exception") || l.StartsWith("Error"));
        }

        [Fact]
        public void ShuffleKeepsTheItemsAndCipherRoundTrips()
        {
            Random.InitState(7);
            List<int> items = Enumerable.Range(0, 20).ToList();
            items.Shuffle();
            Assert.NotEqual(Enumerable.Range(0, 20), items);
            Assert.Equal(Enumerable.Range(0, 20), items.OrderBy(i => i));

            string secret = Cipher.Encrypt("tower runner test text");
            Assert.NotEqual("tower runner test text", secret);
            Assert.Equal("tower runner test text", Cipher.Decrypt(secret));
            Assert.Contains("<ColorPoint", Cipher.SerializeObject(new ColorPoint()));
        }

        [Fact]
        public void CoinLabelFollowsTheDataManagerWhileEnabled()
        {
            Engine.Reset();
            meGameDataManager data = Add<meGameDataManager>("GameData");
            UICoins label = Add<UICoins>("Coins");
            Text text = Add<Text>("CoinsText");
            Set(label, "_coinsText", text);
            Engine.Step();
            Assert.Equal("100000", text.text);
            data.Coins = 250;
            Assert.Equal("250", text.text);

            meGameDataManager second = Add<meGameDataManager>("Second");
            Engine.Step();
            Assert.Same(data, meGameDataManager.Instance);
            Assert.True(second == null);
            label.enabled = false;
            data.Coins = 40;
            Assert.Equal("250", text.text);
        }

        [Fact]
        public void OldChunkGeneratorStacksThreeChunksAndMovesOnToTheNextBuilding()
        {
            Engine.Reset();
            meGameManager manager = Add<meGameManager>("Manager");
            manager.enabled = false;
            GameObject floorPrefab = new GameObject("Floor");
            Engine.MakePrefab(floorPrefab);
            floorPrefab.AddComponent<meFloor>();
            meChunk[] chunks = new meChunk[4];
            for (int i = 0; i < chunks.Length; i++)
            {
                chunks[i] = Add<meChunk>("Chunk " + i);
                Set(chunks[i], "floorPrefab", floorPrefab.GetComponent<meFloor>());
                chunks[i].gameObject.SetActive(false);
            }
            // The newer ground and roof scripts on these objects stay off: only the objects are the old generator's.
            meGroundFloor ground = Inactive("Ground").gameObject.AddComponent<meGroundFloor>();
            ground.enabled = false;
            meRoofFloor roof = Inactive("Roof").gameObject.AddComponent<meRoofFloor>();
            roof.enabled = false;
            Transform parachuteArea = new GameObject("ParachuteArea").transform;
            meGameplayTrigger3 landing = Add<meGameplayTrigger3>("Landing");
            landing.transform.parent = parachuteArea;
            landing.gameObject.SetActive(false);
            parachuteArea.gameObject.SetActive(false);
            Building building = new Building { noOfFloors = 15, noOfChunks = 3, noOfChunkSuffle = new[] { new ChunkSuffling { chunksTypePercentage = new[] { 100 }, chunksType = new[] { 0 } } } };

            GameObject go = new GameObject("PCG");
            go.SetActive(false);
            mePCG_Controller pcg = go.AddComponent<mePCG_Controller>();
            Set(pcg, "groundFloor", ground);
            Set(pcg, "roofFloor", roof);
            Set(pcg, "parachuteAreaGround", parachuteArea);
            Set(pcg, "buildings", new[] { building, building });
            Set(pcg, "chunkTypes", new[] { new ChunksTypes { standardChunks = chunks, exoticChunks = new meChunk[0] } });
            Text[] labels = new Text[3];
            string[] names = { "upperChunk", "middleChunk", "lowerChunk" };
            for (int i = 0; i < 3; i++)
                Set(pcg, names[i], labels[i] = Add<Text>(names[i]));
            go.SetActive(true);
            Engine.Run(2.1f);

            List<meChunk> shown = chunks.Where(c => c.gameObject.activeSelf).OrderBy(c => c.transform.position.y).ToList();
            Assert.Equal(new[] { 5.8f, 24.65f, 43.5f }, shown.Select(c => (float)System.Math.Round(c.transform.position.y, 2)));
            Assert.Equal(5, shown[0].GetComponentsInChildren<meFloor>().Length);
            Assert.Equal("3 : " + shown[2].name, labels[0].text);
            Assert.Equal("2 : " + shown[1].name, labels[1].text);
            Assert.Equal("1 : " + shown[0].name, labels[2].text);
            Assert.True(ground.gameObject.activeSelf);
            Assert.Equal(new Vector3(10f, 0f, 0f), parachuteArea.position);
            Assert.True(landing.gameObject.activeInHierarchy);

            pcg.GenerateNextBuildingAndDeactivatePrevious();
            Assert.All(shown, c => Assert.False(c.gameObject.activeSelf));
            Assert.Equal(20f, ground.transform.position.x);
            Engine.Run(1.1f);
            Assert.Equal(3, chunks.Count(c => c.gameObject.activeSelf && c.transform.position.x == 20f));
            Assert.DoesNotContain(Debug.Lines, l => l.StartsWith("Exception") || l.StartsWith("Error"));
        }

        [Fact]
        public void OldFloorsManagerStacksFloorsThenPutsTheRoof()
        {
            Engine.Reset();
            GameObject go = new GameObject("Floors");
            go.SetActive(false);
            meFloorsManager floors = go.AddComponent<meFloorsManager>();
            Transform building = new GameObject("Building").transform;
            Transform roof = Inactive("Roof");
            Set(floors, "roofFloor", roof);
            Set(floors, "currentBuildingFloors", building);
            Set(floors, "easyFloors", Enumerable.Range(0, 81).Select(i => Inactive("Easy")).ToList());
            Set(floors, "mediumFloors", Enumerable.Range(0, 20).Select(i => Inactive("Medium")).ToList());
            string[] kinds = { "staticEnemy", "dynamicEnemy", "hostages", "tables", "wardrobes", "televisions", "sofa", "chairs", "cylinders", "bathTubs", "fridges", "beds", "propsGroups" };
            foreach (string kind in kinds)
                Set(floors, kind, new[] { Inactive(kind) });
            go.SetActive(true);
            Engine.Step();

            Assert.Equal(new[] { 5.8f, 11.6f, 17.4f, 23.2f, 29f }, Enumerable.Range(0, building.childCount).Select(i => (float)System.Math.Round(building.GetChild(i).position.y, 2)).OrderBy(y => y));
            for (int i = 5; i < 102; i++)
                floors.GenerateNextFloor();
            Assert.Equal(101, building.childCount);
            Assert.True(roof.gameObject.activeSelf);
            Assert.Equal(591.6f, roof.position.y, 2);
        }

        [Fact]
        public void OldCoinsManagerShowsAnInactiveGroupWithItsCoins()
        {
            Engine.Reset();
            meCoinsParent[] parents = new meCoinsParent[2];
            for (int p = 0; p < 2; p++)
            {
                GameObject go = new GameObject("Coins " + p);
                go.SetActive(false);
                parents[p] = go.AddComponent<meCoinsParent>();
                meCoin[] coins = new meCoin[4];
                for (int i = 0; i < 4; i++)
                {
                    coins[i] = Add<meCoin>("Coin", typeof(BoxCollider2D));
                    coins[i].transform.parent = go.transform;
                }
                Set(parents[p], "coins", coins);
            }
            meCoinsManager manager = Add<meCoinsManager>("CoinsManager");
            Set(manager, "coinParents", parents);

            manager.ActivateCoin(3, new Vector2(4f, 9f));
            meCoinsParent shown = parents.Single(p => p.gameObject.activeSelf);
            Assert.Equal(new Vector3(4f, 9f, 0f), shown.transform.position);
            meCoin[] its = shown.GetComponentsInChildren<meCoin>(true);
            Assert.Equal(3, its.Count(c => c.gameObject.activeSelf));
            Assert.False(its[0].GetComponent<BoxCollider2D>().enabled);
            Engine.Run(0.6f);
            Assert.True(its[0].GetComponent<BoxCollider2D>().enabled);
        }

        [Fact]
        public void HundredFloorsAreLaidOutWhenAsked()
        {
            Engine.Reset();
            meGenerate100Floors generator = Add<meGenerate100Floors>("100Floors");
            Transform parent = new GameObject("Parent").transform;
            GameObject floor = new GameObject("Floor");
            Engine.MakePrefab(floor);
            Set(generator, "_100FloorsParent", parent);
            Set(generator, "floorGeneral", floor.transform);
            Transform[] arranged = Enumerable.Range(0, 100).Select(i => Add<Text>("Label").transform).ToArray();
            Set(generator, "floors100", arranged);
            Engine.Step();
            Assert.Equal(0, parent.childCount);

            generator.gameObject.SendMessage("Generate100Floors");
            Assert.Equal(100, parent.childCount);
            Assert.Equal(3.77f * 99, parent.GetChild(99).position.y, 2);
            generator.gameObject.SendMessage("ArrangeFloors");
            Assert.Equal("99", arranged[99].GetComponent<Text>().text);
            Assert.Equal(3.77f * 199, arranged[99].position.y, 2);
        }

        private static T Add<T>(string name, params System.Type[] with) where T : Component
        {
            GameObject go = new GameObject(name);
            foreach (System.Type t in with)
                Engine.AddComponent(go, t);
            return (T)Engine.AddComponent(go, typeof(T));
        }

        private static T AddUI<T>(string name, params System.Type[] with) where T : Component
        {
            GameObject go = new GameObject(name);
            Engine.UseRectTransform(go);
            foreach (System.Type t in with)
                Engine.AddComponent(go, t);
            return (T)Engine.AddComponent(go, typeof(T));
        }

        private static Transform Inactive(string name)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            return go.transform;
        }

        // An inspector value of a serialized private field.
        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        private static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }
    }
}
