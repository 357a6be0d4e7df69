/*
 * Checks the procedurally built tower: chunks of five floors filled from chunk data, the
 * difficulty order within each building, the roof and the parachute landing, and what RestartGame
 * resets. The tests read the controller's live chunk list through Commands.Resolve. They stand in
 * for a collision by sending OnTriggerEnter2D with the player's collider to a chunk, to enter it,
 * or to the landing trigger, to land. Each floor's walls, breakables and interactables are
 * compared with the Chunk record named by the chunk's chunkId. DataOf turns that id into a
 * difficulty, a category and a one-based index, and ExpectedNames turns a FloorInteractables
 * record into the sorted names of the objects it should spawn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class TowerTests : GameTest
    {
        [Fact]
        public void BuildingIsBuiltChunkByChunkWithItsFloorsThenTheRoofThenTheNextBuilding()
        {
            Launch();
            Wait(1.5f);
            Assert.Equal(15, meGameManager.instance.floorCount);
            meChunk first = Live()[0];
            List<GameObject> firstContents = Contents(first);
            int floorNum = 0;
            // Six chunks are checked. The first three are already live; from k = 2 each Enter
            // recycles the lowest chunk, and the newest, at index 2, is the next one up. Each
            // chunk sits 18.85 above the last, starting at 5.8.
            for (int k = 0; k < 6; k++)
            {
                meChunk chunk = k < 3 ? Live()[k] : Live()[2];
                At(0, 5.8f + 18.85f * k, chunk.transform);
                Chunk data = DataOf(chunk);
                for (int i = 0; i < 5; i++)
                {
                    meFloor floor = chunk.chunkChildFloors[i];
                    Floor floorData = data.floors[i];
                    // Floor numbers run on from 0 to 29 across the six chunks.
                    Assert.Equal((floorNum++).ToString(), floor.floorNumText.text);
                    int wall = (int)floorData.floorWallType;
                    Assert.Equal(wall, (int)floor.floorWallType);
                    ContentsOfTheFloor c = floor.contentsOfTheFloor;
                    // The wall type picks which sides show. Types 0, 2 and 5 show the left wall,
                    // and 0, 1 and 4 the right wall; 4, 6 and 8 show the left laser fence, and 5,
                    // 6 and 7 the right one. For example, type 6 shows both fences and no wall.
                    Assert.Equal(new[] { 0, 2, 5 }.Contains(wall), c.leftSideWall.gameObject.activeSelf);
                    Assert.Equal(new[] { 0, 1, 4 }.Contains(wall), c.rightSideWall.gameObject.activeSelf);
                    Assert.Equal(new[] { 4, 6, 8 }.Contains(wall), c.leftWallLaserFence.gameObject.activeSelf);
                    Assert.Equal(new[] { 5, 6, 7 }.Contains(wall), c.rightSideLaserFence.gameObject.activeSelf);
                    Assert.Equal(floorData.floorBaseBreakablesComboNum, floor.floorBaseBreakablesComboNum);
                    meFloorBreakable[] blocks = c.breakablesParent.GetComponentsInChildren<meFloorBreakable>();
                    Assert.Equal(12, blocks.Length);
                    // the Standard helmet, every player's first, breaks a block of every floor
                    meFloorBreakable oneHit = blocks.First(b => b.floorBreakableTypeIs == meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable);
                    Touch(oneHit, Get<meHeadHitTriggerOnlyForBreakables>());
                    Assert.False(oneHit.gameObject.activeSelf);
                    // For combo numbers 0 to 2, every one of the twelve blocks has the breakable
                    // type equal to that number.
                    if (floorData.floorBaseBreakablesComboNum <= 2)
                        Assert.All(blocks, b => Assert.Equal(floorData.floorBaseBreakablesComboNum, (int)b.floorBreakableTypeIs));
                    // Spawned children are compared to the data by sorted name, so their order
                    // under the parent does not matter.
                    Assert.Equal(ExpectedNames(floorData.floorInteractables), c.floorInteractablesParent.transform.Cast<Transform>().Select(t => t.name).OrderBy(n => n));
                }
                if (k >= 2)
                    Enter(Live()[0]);
                if (k == 2)
                {
                    // the first chunk, left behind, is parked and its contents are back in the pools
                    Assert.Equal(-1000, first.transform.position.x);
                    Assert.All(first.chunkChildFloors, f => Assert.Equal(0, f.contentsOfTheFloor.floorInteractablesParent.transform.childCount));
                    Assert.All(firstContents, g => Assert.False(g.activeSelf));
                    // Coin patterns are left out of the pool check.
                    Assert.All(firstContents.Where(g => g.GetComponent<meCoinsPattern>() == null), g => Assert.Contains(g, Get<meChunkContentPool>().pooledItemsList));
                }
            }
            mePCG_ChunkController controller = Get<mePCG_ChunkController>();
            meRoofFloor roof = (meRoofFloor)Commands.Resolve("mePCG_ChunkController.roofFloor");
            // The roof sits right above the sixth chunk: 5.8 + 18.85 * 6 = 118.9.
            At(0, 118.9f, roof.transform);
            Assert.All(((Transform)Commands.Resolve("mePCG_ChunkController.roofFloor.breakablesParent")).GetComponentsInChildren<meFloorBreakable>(),
                b => Assert.Equal(meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable, b.floorBreakableTypeIs));
            Assert.True(((GameObject)Commands.Resolve("mePCG_ChunkController.roofFloor.hostageOnTheRoof.rightSideFloorWall")).activeSelf);
            // The parachute area sits 12.5 to the right of the roof.
            At(12.5f, 118.9f, controller.parachuteAreaController.transform);

            // Landing builds the next building 30 to the right. Its ground floor is at -71.1 and
            // its first chunk 5.8 above it at -65.3, with floor numbers going on from 30.
            Land();
            Wait(1.5f);
            At(30, -71.1f, ((meGroundFloor)Commands.Resolve("mePCG_ChunkController.groundFloor")).transform);
            At(30, -65.3f, Live()[0].transform);
            Assert.Equal("30", Live()[0].chunkChildFloors[0].floorNumText.text);
        }

        [Fact]
        public void DifficultyQuotasRiseOverAllTheChunksOfEachBuilding()
        {
            Launch();
            Wait(1.5f);
            List<int> first = Live().Select(Difficulty).ToList();
            // Each Enter adds one chunk at the top, and its difficulty is read from the newest, at
            // index 2.
            for (int k = 0; k < 3; k++)
            {
                Enter(Live()[0]);
                first.Add(Difficulty(Live()[2]));
            }
            // 17, 34 and 50 percent of six chunks: one very easy, two easy, three normal
            Assert.Equal(new[] { 0, 1, 1, 2, 2, 2 }, first);

            Enter(Live()[0]);
            Land();
            Wait(1.5f);
            // 34 and 66 percent of three chunks leave one over, for the last difficulty
            int[] second = Live().Select(Difficulty).ToArray();
            // The second building's order comes from currentShuffleChunksTypes, so the test holds
            // for whatever the shuffle chose.
            int[] mix = Get<mePCG_ChunkController>().currentShuffleChunksTypes;
            Assert.Equal(new[] { mix[0], mix[1], mix[1] }, second);
        }

        [Fact]
        public void RestartAfterItsArmingResetsPositionsAndChunksAndBuildsANewTower()
        {
            Launch();
            Get<mePlayer>().gameObject.SetActive(true);    // as Play does
            Wait(1.5f);
            Transform player = Get<mePlayer>().transform;
            meCameraController camera = Get<meCameraController>();
            StoreInitialPosAndValues start = Get<mePCG_ChunkController>().storeInitialPosAndValues;
            Enter(Live()[0]);
            Enter(Live()[0]);
            meChunk used = Live()[2];
            player.position = new Vector3(3, 60, 0);
            camera.transform.position = new Vector3(3, 62, -10);
            camera._currentMovementState = MovementState.Verticle;

            // The first restart leaves floorCount at 25 half a second later; only the second call,
            // 2.1 seconds after the first, resets positions, the camera state and the count.
            meGameManager.instance.RestartGame();
            Wait(0.5f);
            Assert.Equal(25, meGameManager.instance.floorCount);
            Wait(1.6f);
            meGameManager.instance.RestartGame();
            Assert.Equal((Vector3)start.playerPos, player.position);
            Assert.Equal(start.cameraPos, camera.transform.position);
            Assert.Equal(MovementState.Horizontal, camera._currentMovementState);
            Assert.Equal(0, meGameManager.instance.floorCount);
            // The chunk in use is parked at x = -1000 with its floors emptied.
            Assert.Equal(-1000, used.transform.position.x);
            Assert.All(used.chunkChildFloors, f => Assert.Equal(0, f.contentsOfTheFloor.floorInteractablesParent.transform.childCount));

            Wait(1.5f);
            // After the rebuild, the ground floor is back at the origin and numbering starts again
            // at 0, with the same difficulty order as a first launch.
            Assert.Equal(Vector3.zero, ((meGroundFloor)Commands.Resolve("mePCG_ChunkController.groundFloor")).transform.position);
            At(0, 5.8f, Live()[0].transform);
            Assert.Equal("0", Live()[0].chunkChildFloors[0].floorNumText.text);
            List<int> difficulties = Live().Select(Difficulty).ToList();
            for (int k = 0; k < 3; k++)
            {
                Enter(Live()[0]);
                difficulties.Add(Difficulty(Live()[2]));
            }
            Assert.Equal(new[] { 0, 1, 1, 2, 2, 2 }, difficulties);
        }

        // reaching the last of the buildings turns to random picks among the last three; a restart builds them in order again
        [Fact]
        public void RestartAfterTheLastBuildingBuildsTheBuildingsInOrderAgain()
        {
            Launch();
            Get<mePlayer>().gameObject.SetActive(true);    // as Play does, which also arms the restart
            meGameManager.instance.RestartGame();
            Wait(1.5f);
            mePCG_ChunkController controller = Get<mePCG_ChunkController>();
            // Three landings pass through three buildings, and the entering-time building number
            // reaches 3.
            for (int k = 0; k < 3; k++)
            {
                Land();
                Wait(1.5f);
            }
            Assert.Equal(3, controller.buildingNumForEnteringTimeText);

            // After a restart, one landing brings both building counters back to 1.
            meGameManager.instance.RestartGame();
            Wait(1.5f);
            Land();
            Wait(1.5f);
            Assert.Equal(1, controller.buildingNoCountTrack);
            Assert.Equal(1, controller.buildingNumForEnteringTimeText);
        }

        private static void At(float x, float y, Transform t)
        {
            // Positions are compared to three decimal places, so float sums such as 5.8 + 18.85 *
            // k still match.
            Assert.Equal(x, t.position.x, 3);
            Assert.Equal(y, t.position.y, 3);
        }

        private static List<meChunk> Live()
        {
            // The tests treat index 0 as the lowest chunk and index 2 as the newest.
            return (List<meChunk>)Commands.Resolve("mePCG_ChunkController.fourChunks");
        }

        private static void Enter(meChunk chunk)
        {
            // After entering, the 0.2-second wait lets the next chunk be placed before the list is
            // read again.
            Engine.SendMessage(chunk.gameObject, "OnTriggerEnter2D", Get<mePlayer>().GetComponent<Collider2D>());
            Wait(0.2f);
        }

        private static void Land()
        {
            // The true argument finds the landing trigger even while it is inactive.
            meGameplayTrigger3 trigger = Get<mePCG_ChunkController>().parachuteAreaGround.GetComponentInChildren<meGameplayTrigger3>(true);
            Engine.SendMessage(trigger.gameObject, "OnTriggerEnter2D", Get<mePlayer>().GetComponent<Collider2D>());
        }

        private static int Difficulty(meChunk chunk)
        {
            // Maps the first word of the trimmed chunkId to 0, 1 or 2 for VE, E and N, and any
            // other word to -1. Example: " E :  Ext : 1" trims to "E :  Ext : 1", whose first word
            // "E" gives 1.
            return Array.IndexOf(new[] { "VE", "E", "N" }, chunk.chunkId.Trim().Split(' ')[0]);
        }

        // the chunk data a chunk was filled from, by its id (" E :  Ext : 1")
        private static Chunk DataOf(meChunk chunk)
        {
            // The number after the last colon is one-based and int.Parse accepts its leading
            // space. " E :  Ext : 1" picks exoticChunks.chunks[0] from the easy categories, and an
            // id containing neither Std nor Ext falls to the power-up chunks.
            ChunkToughnessType types = Get<mePCG_ChunkData>().chunkToughnessTypes;
            ChunkCategories c = new[] { types.veryEasy.VE_ChunkCategories, types.easy.E_ChunkCategories, types.normal.N_ChunkCategories }[Difficulty(chunk)];
            Chunk[] chunks = chunk.chunkId.Contains("Std") ? c.standardChunks.chunks : chunk.chunkId.Contains("Ext") ? c.exoticChunks.chunks : c.powerUpChunks.chunks;
            return chunks[int.Parse(chunk.chunkId.Substring(chunk.chunkId.LastIndexOf(':') + 1)) - 1];
        }

        private static IEnumerable<string> ExpectedNames(FloorInteractables contents)
        {
            // Every array field of FloorInteractables except coinGroups adds one name per element,
            // taken from the ItemsNames field of the same name. coinDouble is the exception and
            // reads coinDubler.
            object names = Commands.Resolve("mePCG_ChunkData.itemsNames");
            List<string> expected = new List<string>();
            foreach (FieldInfo f in typeof(FloorInteractables).GetFields().Where(f => f.Name != "coinGroups"))
            {
                string name = (string)typeof(ItemsNames).GetField(f.Name == "coinDouble" ? "coinDubler" : f.Name).GetValue(names);
                expected.AddRange(Enumerable.Repeat(name, ((Array)f.GetValue(contents)).Length));
            }
            // Each coin group adds the name of the coin pattern prefab at its one-based
            // coinGroupNum.
            expected.AddRange(contents.coinGroups.Select(g => Get<mePCG_ChunkData>().coinPatternPrefabs[g.coinGroupNum - 1].name));
            return expected.OrderBy(n => n);
        }

        private static List<GameObject> Contents(meChunk chunk)
        {
            // Lists every object spawned under the chunk's floors, captured before the chunk is
            // recycled so the test can later check they went back to the pool.
            return chunk.chunkChildFloors.SelectMany(f => f.contentsOfTheFloor.floorInteractablesParent.transform.Cast<Transform>()).Select(t => t.gameObject).ToList();
        }
    }
}
