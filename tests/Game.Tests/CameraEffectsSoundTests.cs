using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    /// <summary>The camera, the backgrounds and effects, and the sound (J32-J34).</summary>
    public class CameraEffectsSoundTests : GameTest
    {
        // A later launch (the story seen), the menu, then Play: the run has begun.
        private static void LaunchToRun(int width = 720, int height = 1280, System.Action atMenu = null)
        {
            LaunchStorySeen();
            Screen.SetResolution(width, height);
            for (int i = 0; i < 600 && !UIRoot.root.menu.root.activeSelf; i++)
                Engine.Step();
            Wait(1.5f);
            atMenu?.Invoke();
            Click("UIMenu.OnPlayButtonClicked");
            Wait(1);
        }


        private static void At(float x, float y, Transform t)
        {
            Assert.Equal(x, t.position.x, 2);
            Assert.Equal(y, t.position.y, 2);
        }

        private static meFloor[] LiveFloors()
        {
            return ((System.Collections.Generic.List<meChunk>)Commands.Resolve("mePCG_ChunkController.fourChunks")).SelectMany(c => c.chunkChildFloors).ToArray();
        }

        // J32: the zoom and height by the aspect (2.0: 11.5 and 9.4), then the follow of each state; the entrance and
        // the ground's Base collider set the state.
        [Fact]
        public void CameraFollowsThePlayerByItsStateZoomsByTheAspectAndTriggersSetTheState()
        {
            LaunchToRun(1080, 2160);
            meCameraController cam = Get<meCameraController>();
            mePlayer player = Get<mePlayer>();
            Assert.Equal(11.5f, cam._zoomOut);
            Assert.Equal(9.4f, cam._yOffset);
            Assert.Equal(new Vector3(1.15f, 1.15f, 1), UIRoot.root.backGround.transform.localScale);
            Wait(3);
            Assert.Equal(11.5f, cam.GetComponent<Camera>().orthographicSize, 1);
            Assert.Equal(MovementState.Horizontal, cam.GetMovementState());
            At(player.transform.position.x, 9.4f, cam.transform);

            Touch(meObjectsPoolingManager.instance.groundFloor.GetComponentInChildren<mePlayerEnterIngGroundTrigger>(), player);
            Assert.Equal(MovementState.Verticle, cam.GetMovementState());
            Wait(3);
            At(0, player.transform.position.y, cam.transform);
            player.playerState = mePlayer.PlayerState.fallingFromBuildingWithParachute;
            player.transform.position = new Vector3(3, 25, 0);
            Wait(3);
            At(0, 25, cam.transform);

            // state, where the player goes, where the camera ends
            var steps = new (MovementState, float, float, float, float)[]
            {
                (MovementState.VerticleHorizontal, 3, 10, 3, 10),
                (MovementState.VerticleWithParachute, -2, 30, 3, 30),
                (MovementState.parachuteLand, 5, 5, 3, 30),
                (MovementState.Static, 5, 5, 0, 30),
                (MovementState.Shake, 5, 5, 0, 5 + 9.4f),
            };
            foreach (var (state, px, py, cx, cy) in steps)
            {
                cam.SetMovementState(state);
                player.transform.position = new Vector3(px, py, 0);
                Wait(3);
                Assert.Equal(cx, cam.transform.position.x, 0);
                Assert.Equal(cy, cam.transform.position.y, 1);
            }
            Assert.InRange(cam.transform.position.x, -0.2f, 0.2f);

            // the parachute's ground, on once the parachute opens, meets the trigger at the bottom of the view
            Get<mePCG_ChunkController>().parachuteAreaGround.ToggleCamAndParachuteTrigger(true);
            GameObject ground = (GameObject)Commands.Resolve("mePCG_ChunkController.parachuteAreaGround.camAndParachuteTrigger");
            Touch(cam.parachusteLandingCheckTrigger.transform, ground.transform);
            Assert.Equal(MovementState.Horizontal, cam.GetMovementState());
            float y = cam.transform.position.y;
            player.transform.position = new Vector3(8, 5, 0);
            Engine.Step();
            At(8, y, cam.transform);
        }

        // J33: the background buildings' sprites, the parallax layers with the camera and with the falling player (the
        // farther the layer, the more it keeps up), none once in the building; the floors' sprites from the ring.
        [Fact]
        public void BackgroundsMoveWithTheCameraOrTheFallingPlayerAndFloorsTakeTheirSpritesFromTheRing()
        {
            LaunchToRun();
            mePlayer player = Get<mePlayer>();
            meBackground background = meObjectsPoolingManager.instance.background;
            Sprite[] buildings = (Sprite[])Commands.Resolve("meObjectsPoolingManager.background.backgroundBuildingSprites");
            SpriteRenderer[] renderers = (SpriteRenderer[])Commands.Resolve("meObjectsPoolingManager.background.backgroundBuildingSpriteRenderers");
            Assert.All(renderers, r => Assert.Contains(r.sprite, buildings));

            Transform[] layers = (Transform[])Commands.Resolve("meObjectsPoolingManager.background.backgroundParallex.backgrounds");
            float[] Shifts(System.Action move)
            {
                float[] before = layers.Select(l => l.position.x).ToArray();
                move();
                Wait(0.5f);
                return layers.Select((l, i) => l.position.x - before[i]).ToArray();
            }
            player.playerState = mePlayer.PlayerState.fallingFromBuildingWithParachute;
            Engine.Step();
            float[] withCamera = Shifts(() => player.transform.position += new Vector3(2, 0, 0));
            Assert.True(withCamera[0] > withCamera[1] && withCamera[1] > withCamera[2] && withCamera[2] > 0);
            Assert.Equal(3, withCamera[0] / withCamera[2], 2);

            // the parachute bag's jump: layers back to their start, then they follow the falling player by half
            Get<meCameraController>().SetMovementState(MovementState.VerticleWithParachute);
            background.SetParallexLayersInitialPos();
            background.backgroundParallex.SetVerticalParallex();
            Assert.All(layers, l => Assert.Equal(0, l.localPosition.x));
            float[] withPlayer = Shifts(() => player.transform.position += new Vector3(2, 0, 0));
            Assert.Equal(withCamera[0] / 2, withPlayer[0], 3);
            Assert.Equal(3, withPlayer[0] / withPlayer[2], 2);

            Get<meCameraController>().SetMovementState(MovementState.Horizontal);
            Touch(meObjectsPoolingManager.instance.groundFloor.GetComponentInChildren<mePlayerEnterIngGroundTrigger>(), player);
            Assert.All(Shifts(() => player.transform.position += new Vector3(2, 0, 0)), s => Assert.Equal(0, s));

            meFourChunksParent chunksParent = Get<mePCG_ChunkData>().fourChunksParent.GetComponent<meFourChunksParent>();
            Sprite[] ring = (Sprite[])typeof(meFourChunksParent).GetField("allFloorSprites", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(chunksParent);
            Sprite[] floors = LiveFloors().Select(f => f.contentsOfTheFloor.spriteRenderer.sprite).ToArray();
            Assert.Equal(15, floors.Length);
            Assert.All(ring, s => Assert.Equal(5, floors.Count(f => f == s)));
        }

        // J33: an electric death (a laser fence) flashes the screen white and fades; the player's electric death sound.
        [Fact]
        public void AnElectricDeathFlashesAndFadesWithItsSound()
        {
            LaunchToRun();
            mePlayer player = Get<mePlayer>();
            Image flash = Get<meFlashEffect>().GetComponent<Image>();
            Assert.Equal(0, flash.color.a);
            Touch(player, LiveFloors()[3].contentsOfTheFloor.leftWallLaserFence);
            Engine.Step();
            Assert.InRange(flash.color.a, 0.5f, 0.8f);
            Assert.Equal(1, flash.color.r * flash.color.g * flash.color.b);
            AudioSource sound = player.GetComponent<AudioSource>();
            Assert.Equal("deathClipElectric", sound.clip.name);
            Assert.True(sound.isPlaying);
            Wait(0.5f);
            Assert.True(flash.color.a <= 0);
        }

        // J33: effects by name from the pool, placed and ended after their time; an unknown name plays nothing; past the
        // pool a new copy is made; the confetti is destroyed.
        [Fact]
        public void EffectsPlayByNameFromThePoolAndEndThemselves()
        {
            LaunchToRun();
            GameObject blast = meVFX_Controller.PlayEffects("CS_VFX_Explosion", new Vector2(3, 4));
            Assert.True(blast.activeInHierarchy);
            Assert.Equal("CS_VFX_Explosion", blast.name);
            Assert.Equal(new Vector3(3, 4, 0), blast.transform.position);
            Assert.Null(meVFX_Controller.PlayEffects("CS_VFX_Nothing", Vector2.zero));
            Wait(1.4f);
            Assert.True(blast.activeSelf);
            Wait(0.2f);
            Assert.False(blast.activeSelf);

            GameObject pooled = meVFX_Controller.PlayEffects("CS_VFX_ConffetiLeftFire", Vector2.zero);
            GameObject extra = meVFX_Controller.PlayEffects("CS_VFX_ConffetiLeftFire", new Vector2(1, 1));
            Assert.Equal("CS_VFX_ConffetiLeftFire(Clone)", extra.name);
            Assert.True(extra.activeSelf);
            Wait(2.1f);
            Assert.True(pooled == null);
            Assert.True(extra == null);
        }

        // J34: the menu's track; with music off a change is not played; on again, entering the building fades the
        // building track out and the in-game track in, with the voice-over.
        [Fact]
        public void MusicChangesAndFadesOnlyWhileMusicIsOn()
        {
            AudioSource music = null;
            LaunchToRun(atMenu: () =>
            {
                music = meAudioController.instance.GetComponent<AudioSource>();
                Assert.Equal("bgMusic_UI", music.clip.name);
                Assert.True(music.isPlaying);
                Click("UISettings.OnMusicButtonClicked");
                Wait(1);
                Assert.False(music.isPlaying);
            });
            Wait(2);
            Assert.Equal("bgMusic_UI", music.clip.name);
            Assert.False(music.isPlaying);

            Click("UISettings.OnMusicButtonClicked");
            Wait(0.5f);
            Assert.True(music.isPlaying);
            Touch(meObjectsPoolingManager.instance.groundFloor.GetComponentInChildren<meGroundFloorSideWallActivator>(), Get<mePlayer>());
            AudioSource voice = Get<meVoiceOverAudioController>().GetComponent<AudioSource>();
            Assert.Equal("nextBuildingClip", voice.clip.name);
            Assert.True(voice.isPlaying);
            Wait(0.5f);
            Assert.Equal("bgMusic_UI", music.clip.name);
            Assert.InRange(music.volume, 0.05f, 0.95f);
            Wait(2);
            Assert.Equal("bgMusic_StandardHelmet", music.clip.name);
            Assert.InRange(music.volume, 0.95f, 1);
            Assert.True(music.isPlaying && music.loop);
        }

        // J34: the sound effects through PlaySFXAudio, each on its object's source at its moment (a coin, a power-up,
        // the missile's warning, an enemy's death); none while sound is off.
        [Fact]
        public void SoundEffectsPlayAtTheirMomentsOnlyWhileSoundIsOn()
        {
            LaunchToRun();
            mePlayer player = Get<mePlayer>();
            Transform pattern = Get<mePCG_ChunkData>().coinPatternGroup[0].coinPatternsGroup[4];
            pattern.gameObject.SetActive(true);
            meCoin[] coins = pattern.GetComponentsInChildren<meCoin>();
            Touch(player, coins[0]);
            AudioSource coinSource = (AudioSource)Commands.Resolve("meAudioController.coinCollectionAdSource");
            Assert.Equal("CoinCollectionAudioClip", coinSource.clip.name);
            Assert.True(coinSource.isPlaying);

            GameObject Pooled<T>() where T : Component
            {
                GameObject item = Get<meChunkContentPool>().pooledItemsList.First(g => g.GetComponent<T>() != null);
                item.SetActive(true);
                Engine.Step();
                return item;
            }
            Touch(player, Pooled<meCoinMagnet>().transform);
            AudioSource powerUps = Get<mePowerUpsAudioController>().GetComponent<AudioSource>();
            Assert.Equal("magnetCollectedClip", powerUps.clip.name);
            Assert.True(powerUps.isPlaying);

            Get<meMissileController>().ActivateMissile();
            Wait(0.2f);
            AudioSource missile = Get<meMissileAudioController>().GetComponent<AudioSource>();
            Assert.Equal("warnigBeepClip", missile.clip.name);
            Assert.True(missile.isPlaying);

            GameObject enemy = Pooled<meEnemy_Dynamic>();
            Touch(enemy.transform, player.GetComponentInChildren<mePlHeadHitTrigger>());
            Assert.Equal("deathClip", enemy.GetComponent<AudioSource>().clip.name);
            Assert.True(enemy.GetComponent<AudioSource>().isPlaying);

            Click("UISettings.OnSoundButtonClicked");
            Wait(0.5f);
            coinSource.Stop();
            Touch(player, coins[1]);
            Assert.False(coinSource.isPlaying);
        }

        // J34: a floor's laser walls sound while either is seen (the player in the building), and stop once neither is.
        [Fact]
        public void LaserWallsSoundWhileSeen()
        {
            LaunchToRun();
            Touch(InScene<mePlayerEnterIngGroundTrigger>().First(), Get<mePlayer>());
            meLaserWallsParent lasers = LiveFloors()[2].GetComponent<meLaserWallsParent>();
            LiveFloors()[2].contentsOfTheFloor.leftWallLaserFence.gameObject.SetActive(true);    // a floor with a laser wall
            AudioSource source = lasers.GetComponent<AudioSource>();
            Wait(2);
            Assert.Equal("laserWallClip", source.clip.name);
            Assert.True(source.isPlaying && source.loop);
            lasers.transform.position += Vector3.up * 100;
            Wait(2);
            Assert.False(source.isPlaying);
        }
    }
}
