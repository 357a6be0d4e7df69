/*
 * Exercises the debug and cheat aids in the running scene: the IMGUI panel (pressed with GUI.Click
 * and given a frame with Engine.Step), the toggle buttons, the build label, the FPS readout, the
 * no-die toggle, and the chunk-test and roof shortcuts. Buttons backed by a method are pressed
 * through Click. Results are read back from components found with Get and from PlayerPrefs.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>J40: the debug aids in the scene.</summary>
    public class DebugAidsTests : GameTest
    {
        [Fact]
        public void DebugPanelGivesCoinsRanksAndLivesOnlyWhenEnabled()
        {
            Launch();
            meGameManager game = Get<meGameManager>();
            int coins = game._totalCoins;
            // While UIRoot.isGUIEnable is off, the button changes nothing. Engine.Step after each
            // click lets a frame run before the check.
            GUI.Click("+5000 Coins");
            Engine.Step();
            Assert.Equal(coins, game._totalCoins);

            Get<UIRoot>().isGUIEnable = true;
            GUI.Click("+5000 Coins");
            Engine.Step();
            Assert.Equal(coins + 5000, game._totalCoins);
            // The HUD text must follow the new total, e.g. 1200 coins become "6200".
            Assert.Equal((coins + 5000).ToString(), Get<UIHUD>().coinText.text);

            cs_MissionController missions = Get<cs_MissionController>();
            GUI.Click("+1 Rank UP");
            Engine.Step();
            GUI.Click("+1 Rank UP");
            Engine.Step();
            // After two rank-ups, lastRankIndex is 2, while the shown current rank is rank[1] and
            // the next is rank[2].
            Assert.Equal(2, missions.lastRankIndex);
            Assert.Equal(missions.rank[1].rankName, Get<cs_playerStat>().currentRank.text);
            Assert.Equal(missions.rank[2].rankName, Get<cs_playerStat>().nextRank.text);
            GUI.Click("Rest Rank UP");
            Engine.Step();
            Assert.Equal(0, missions.lastRankIndex);

            mePlayer player = Get<mePlayer>();
            player.Lives = 4;
            GUI.Click("+Life");
            Engine.Step();
            GUI.Click("+Life");
            Engine.Step();
            // Starting from 4, two +Life presses end at 5, so the second press adds nothing.
            Assert.Equal(5, player.Lives);
        }

        [Fact]
        public void CheatButtonsBuildLabelAndFpsDisplay()
        {
            Launch();
            meDebugAndCheat cheat = Get<meDebugAndCheat>();
            Click("meDebugAndCheat.ToggleParent");
            Click("meDebugAndCheat.ToggleInstruction");
            // Straight after the clicks the parent is hidden. After 0.2 both it and the
            // instruction are active, and a double toggle also ends active.
            Assert.False(cheat.togglablParent.activeSelf);
            Wait(0.2f);
            Assert.True(cheat.togglablParent.activeSelf);
            Assert.True(cheat.instruciton.activeSelf);
            Click("meDebugAndCheat.ToggleParent");
            Click("meDebugAndCheat.ToggleParent");
            Wait(0.2f);
            Assert.True(cheat.togglablParent.activeSelf);

            Click("setDateandBuildNum.setDateandBuild");
            // The first press labels "Build 1.0" and stores buildnum 0; the next press stores 1.
            Assert.Equal("Build 1.0", Get<setDateandBuildNum>().buildDetails.text);
            Assert.True(PlayerPrefs.HasKey("buildnum"));
            Assert.Equal(0, PlayerPrefs.GetInt("buildnum"));
            Click("setDateandBuildNum.setDateandBuild");
            Assert.Equal(1, PlayerPrefs.GetInt("buildnum"));

            Wait(3f);
            // Expects the readout built from 30 fps: 1000 / 30 gives "33.3 ms", and {1:0.} prints
            // "30 fps".
            Assert.Contains(string.Format("{0:0.0} ms - {1:0.} fps ", 1000f / 30f, 30f), GUI.Shown);
        }

        [Fact]
        public void NoDieCheatKeepsThePlayerAliveAtALaserFence()
        {
            Launch();
            mePlayer player = Get<mePlayer>();
            // A bare object with the fence component and a BoxCollider2D is enough to act as the
            // laser for the trigger message.
            GameObject fence = new GameObject("LaserFence");
            fence.AddComponent<meWallLaserFence>();
            Collider2D laser = fence.AddComponent<BoxCollider2D>();

            // The first click turns the cheat on and the player survives. The second turns it off
            // and the same hit kills, so the order of the two halves matters.
            Click("meGameManager.NoDieCheatActivateToggle");
            Engine.SendMessage(player.gameObject, "OnTriggerEnter2D", laser);
            Assert.NotEqual(mePlayer.PlayerState.died, player.playerState);

            Click("meGameManager.NoDieCheatActivateToggle");
            Engine.SendMessage(player.gameObject, "OnTriggerEnter2D", laser);
            Assert.Equal(mePlayer.PlayerState.died, player.playerState);
        }

        [Fact]
        public void ChunkTestFillsTheNextChunkAndGoToRoofLiftsThePlayer()
        {
            Launch();
            Wait(2f);
            mePCG_ChunkData chunks = Get<mePCG_ChunkData>();
            int track = chunks.fourChunksTrack;
            Get<mePCG_ChunkTestVerification>().toughnessType = 1;
            Click("mePCG_ChunkTestVerification.ClickToGenerateChunk");
            // With toughnessType 1, the filled chunk's id begins " E : " and every floor's
            // interactables are active.
            Assert.StartsWith(" E : ", chunks.fourChunks[track].chunkId);
            Assert.All(chunks.fourChunks[track].chunkChildFloors, f => Assert.True(f.contentsOfTheFloor.floorInteractablesParent.gameObject.activeSelf));
            Wait(0.2f);
            // The track index wraps modulo 4, e.g. from 3 to 0.
            Assert.Equal((track + 1) % 4, chunks.fourChunksTrack);

            mePlayer player = Get<mePlayer>();
            Vector3 at = player.transform.position;
            player.gameObject.SetActive(false);
            // GotoRoof reactivates the hidden player and moves it to y 190, keeping x and z. The
            // camera follows to the same height.
            Click("meGameManager.GotoRoof");
            Assert.True(player.gameObject.activeSelf);
            Assert.Equal(new Vector3(at.x, 190f, at.z), player.transform.position);
            Assert.Equal(190f, Get<meCameraController>().transform.position.y);
        }
    }
}
