/*
 * Manages a chunk of five stacked floors. Start creates them from the prefab, SetChunkAccordingly
 * configures each floor and re-arms the chunk's trigger, and the player entering that trigger asks
 * the chunk controller for the next chunk. When a chunk is spent, ResetBackWhenChunkHasBeenUsed
 * moves it aside and hands each floor's interactables back to the pooling manager. OnEnable runs
 * before Start, so the floor array it fills from children is replaced by the five new floors.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class meChunk : MonoBehaviour
{
    #region Initialisations
    public int chunkBoredomValue;
    [SerializeField] meFloor floorPrefab;

    public meFloor[] chunkChildFloors;
    BoxCollider2D boxCol;

    bool floorsGot = false;

    public string chunkId;
    #endregion

    #region Awake
    void Awake()
    {
     
    }
    #endregion
    void Start()
    {
        InstantiateFiveChildFloors();
    }

    private void OnEnable()
    {
        // Runs once per instance, so repeated pool enables don't look up the collider and floors
        // again.
        if (floorsGot == false)
        {
            boxCol = GetComponent<BoxCollider2D>();
            chunkChildFloors = GetComponentsInChildren<meFloor>();
            floorsGot = true;
        }
    }

    private void OnDisable()
    {
               
    }

    void InstantiateFiveChildFloors()
    {
        chunkChildFloors = new meFloor[5];
        float floorYpos = 0f;
        for (int i = 0; i < chunkChildFloors.Length; i++)
        {
            meFloor floor = Instantiate(floorPrefab);
            floor.transform.parent = this.transform;
            floor.transform.localPosition = new Vector3(0f, floorYpos, 0f);
            chunkChildFloors[i] = floor;
            floor.gameObject.name = "Floor " + (i + 1);
            // Floors sit 3.77 units apart, at local y 0, 3.77, 7.54, 11.31 and 15.08.
            floorYpos += 3.77f;
        }
    }

    #region SetChunkAccordingly
    public void SetChunkAccordingly()
    {
        foreach (meFloor floor in chunkChildFloors)
        {
            floor.SetFloorNum();
            floor.SetRecordHighScore();
            floor.ActivateBreakablesAndSetFloorAccordingly();
        }
        boxCol.enabled = true;
        StartCoroutine("SetFloorSpritesCoroutine");
    }
    #endregion


    #region ResetBackWhenChunkHasBeenUsed
    public void ResetBackWhenChunkHasBeenUsed()
    {
        transform.position = new Vector2(-1000f, transform.position.y);

        for (int i = 0; i < chunkChildFloors.Length; i++)
        {
            meFloorInteractables floorInteractables = chunkChildFloors[i].GetComponentInChildren<meFloorInteractables>(true);
            meObjectsPoolingManager.instance.pcgChunkData.ReparentDeactivatedFloorContents(floorInteractables);
        }
    }
    #endregion

    #region --------------OnTriggerEnter2D---------------
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other != null)
        {
            Transform otherTrans = other.GetComponent<Transform>();
            if (otherTrans.GetComponent<mePlayer>() != null)
            {
                // Disabling the collider keeps one pass from generating more than one chunk;
                // SetChunkAccordingly turns it back on.
                boxCol.enabled = false;
                meObjectsPoolingManager.instance.pcgChunkController.GenerateNextChunk(0);
            }
        }
    }
    #endregion

    IEnumerator SetFloorSpritesCoroutine()
    {
        // Waits 0.1 s before each floor, so five floors get their sprites over about half a
        // second.
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < chunkChildFloors.Length; i++)
        {
            meFloor floor = chunkChildFloors[i];
           GetComponentInParent<meFourChunksParent>().SetSprite(floor.contentsOfTheFloor.spriteRenderer);
            yield return new WaitForSeconds(0.1f);
        }
        StopCoroutine("SetFloorSpritesCoroutine");
        yield return null;
    }
}
