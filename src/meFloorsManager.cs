/*
 * Builds a vertical stack of floors from pre-placed Transforms and puts enemies, hostages and
 * furniture onto them. Nothing is instantiated: objects are reused by moving and activating them.
 * Start places five floors. Each later GenerateNextFloor call puts one more floor 5.8 units above
 * the last: from the easy list for the first 81 calls and from the medium list for the next 20. On
 * the 102nd call it moves the roof into place and stops spawns. After every call, GenerateEnemies
 * rolls once and may activate one inactive object from the matching pool, found through
 * ChooseAnInActiveGameObjectIndex.
 */
using System.Collections.Generic;
using UnityEngine;

public class meFloorsManager : MonoBehaviour
{
    [SerializeField]
    private Transform      groundFloor                 = null;
    [SerializeField]
    private Transform      roofFloor                   = null;
    [SerializeField]
    private Transform      enemyParent                 = null;

    /// <summary>
    /// Y position for the next floor. It starts at 5.8 and rises by 5.8 on each GenerateNextFloor
    /// call, so the first five floors land at 5.8, 11.6, 17.4, 23.2 and 29.0.
    /// </summary>
    private float          nextFloorYPos               = 5.8f;

    [SerializeField]
    private List<Transform> easyFloors                = null;
    [SerializeField]
    private List<Transform> mediumFloors              = null;
    [SerializeField]
    private List<Transform> hardFloors                = null;

    [SerializeField]
    private Transform[]    staticEnemy                 = null;  
    [SerializeField]
    private Transform[]    dynamicEnemy                = null;
    [SerializeField]
    private Transform[]    hostages                    = null;
    [SerializeField]
    private Transform[]    tables                      = null;
    [SerializeField]
    private Transform[]    wardrobes                   = null;
    [SerializeField]
    private Transform[]    televisions                 = null;
    [SerializeField]
    private Transform[]    sofa                        = null;
    [SerializeField]
    private Transform[]    chairs                      = null;
    [SerializeField]
    private Transform[]    cylinders                   = null;
    [SerializeField]
    private Transform[]    bathTubs                    = null;
    [SerializeField]
    private Transform[]    fridges                     = null;
    [SerializeField]
    private Transform[]    beds                        = null;
    [SerializeField]
    private Transform[]    propsGroups                 = null;
               
    /// <summary>
    /// Parent that GenerateFloor moves each placed floor under.
    /// </summary>
    [SerializeField]
    private Transform      currentBuildingFloors       = null;
    private List<Transform> currentBuilding             = null;

    /// <summary>
    /// Counts GenerateNextFloor calls and picks the tier: 0 to 80 is easy, 81 to 100 is medium and
    /// exactly 101 is the roof. Past 101 nothing is placed, yet the count and nextFloorYPos keep
    /// advancing.
    /// </summary>
    [SerializeField]
    private int            currentFloorsNumTrack       = 0;
    private int            noOfFloorsInCurrentBuilding = 100;

    /// <summary>
    /// Set once the roof is placed. From then on GenerateEnemies does nothing.
    /// </summary>
    private bool           stopGenerationOfHostagesAndProps = false;
    
    // Start is called before the first frame update
    void Start()
    {
        StartFiveFloorsOnStart();
    }

    private void StartFiveFloorsOnStart() {
        // Running GenerateNextFloor five times in Start means five floors and five spawn rolls
        // exist before the first frame.
        for (int i = 0; i < 5; i++) {
            GenerateNextFloor();
        }
    }

    public void GenerateNextFloor() {
        // The easy and medium ranges do not overlap, so at most one floor is placed per call.
        if (currentFloorsNumTrack < 81) {
            GenerateFloor(easyFloors, nextFloorYPos);
        }

        if (currentFloorsNumTrack >= 81 && currentFloorsNumTrack < 101) {
            GenerateFloor(mediumFloors, nextFloorYPos);
        }
        
        // The roof takes the slot at the current nextFloorYPos instead of a floor. Setting the
        // flag first means the spawn roll at the end of this same call is already skipped.
        if (currentFloorsNumTrack == 101) {
            stopGenerationOfHostagesAndProps = true;
            roofFloor.gameObject.SetActive(true);
            roofFloor.position = new Vector2(0, nextFloorYPos);
        }

        // Advancing before GenerateEnemies means spawns use the next slot's y. Example: on the
        // first call the floor sits at 5.8 and nextFloorYPos becomes 11.6. A hostage then goes to
        // 11.6 − 4.28 = 7.32, which is 1.52 above that floor.
        currentFloorsNumTrack ++;
        nextFloorYPos += 5.8f;

        GenerateEnemies();
    }

    /// <summary>
    /// Keeps drawing random indices until it hits an entry whose GameObject is inactive in the
    /// hierarchy, so the list needs at least one such entry. The chosen floor is moved to x 0 at
    /// yPos, reparented under currentBuildingFloors and activated.
    /// </summary>
    private Transform GenerateFloor(List<Transform> floorsType, float yPos) {
        int index = Random.Range(0, floorsType.Count);
        while (floorsType[index].gameObject.activeInHierarchy) {
            index = Random.Range(0, floorsType.Count);
        }
        
        floorsType[index].position = new Vector2 (0, yPos);
        floorsType[index].transform.parent = currentBuildingFloors;
        floorsType[index].gameObject.SetActive(true);
        return floorsType[index];
    }

    /// <summary>
    /// One integer roll of Random.Range(0, 16) gives 0 to 15: 0 is a static enemy, 1 a dynamic
    /// enemy, 2 a hostage, and 3 to 11 one furniture type each. 12 to 14 is a props group and 15
    /// spawns nothing. Each spawned object gets its rotation reset and a y offset below
    /// nextFloorYPos that differs per type.
    /// </summary>
    private void GenerateEnemies() {
        if (!stopGenerationOfHostagesAndProps) {
            int randomSpawn = Random.Range(0, 16);
            if (randomSpawn == 0) {
                int randIndex = ChooseAnInActiveGameObjectIndex(staticEnemy, "StaticEnemy");
                // 99 is the not-found value from ChooseAnInActiveGameObjectIndex. The spawn is
                // skipped when no inactive object was found.
                if (randIndex != 99) {
                    // Static enemies keep their current x; only their y is changed.
                    staticEnemy[randIndex].position = new Vector2(staticEnemy[randIndex].position.x, nextFloorYPos - 4.28f);
                    staticEnemy[randIndex].transform.rotation = Quaternion.identity;
                    staticEnemy[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn == 1) {
                int randIndex = ChooseAnInActiveGameObjectIndex(dynamicEnemy, "DynamicEnemy");
                if (randIndex != 99) {
                    // Random.Range with float arguments returns a value from −3 to 3 inclusive,
                    // giving a random horizontal spot.
                    dynamicEnemy[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.28f);
                    dynamicEnemy[randIndex].transform.rotation = Quaternion.identity;
                    dynamicEnemy[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn == 2) {
                int randIndex = ChooseAnInActiveGameObjectIndex(hostages, "Hostage");
                if (randIndex != 99) {
                    hostages[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.28f);
                    hostages[randIndex].transform.rotation = Quaternion.identity;
                    hostages[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn == 3) {
                int randIndex = ChooseAnInActiveGameObjectIndex(wardrobes, "wardrobes");
                if (randIndex != 99) {
                    wardrobes[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.58f);
                    wardrobes[randIndex].transform.rotation = Quaternion.identity;
                    wardrobes[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn == 4) {
                int randIndex = ChooseAnInActiveGameObjectIndex(tables, "tables");
                if (randIndex != 99) {
                    tables[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.63f);
                    tables[randIndex].transform.rotation = Quaternion.identity;
                    tables[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn == 5) {
                int randIndex = ChooseAnInActiveGameObjectIndex(televisions, "televisions");
                if (randIndex != 99) {
                    televisions[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.65f);
                    televisions[randIndex].transform.rotation = Quaternion.identity;
                    televisions[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn == 6) {
                int randIndex = ChooseAnInActiveGameObjectIndex(sofa, "sofa");
                if (randIndex != 99) {
                    sofa[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.48f);
                    sofa[randIndex].transform.rotation = Quaternion.identity;
                    sofa[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn == 7) {
                int randIndex = ChooseAnInActiveGameObjectIndex(chairs, "chairs");
                if (randIndex != 99) {
                    chairs[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.43f);
                    chairs[randIndex].transform.rotation = Quaternion.identity;
                    chairs[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn == 8) {
                int randIndex = ChooseAnInActiveGameObjectIndex(cylinders, "cylinders");
                if (randIndex != 99) {
                    cylinders[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.63f);
                    cylinders[randIndex].transform.rotation = Quaternion.identity;
                    cylinders[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn == 9) {
                int randIndex = ChooseAnInActiveGameObjectIndex(bathTubs, "bathTubs");
                if (randIndex != 99) {
                    bathTubs[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.23f);
                    bathTubs[randIndex].transform.rotation = Quaternion.identity;
                    bathTubs[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn == 10) {
                int randIndex = ChooseAnInActiveGameObjectIndex(fridges, "fridges");
                if (randIndex != 99) {
                    fridges[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.38f);
                    fridges[randIndex].transform.rotation = Quaternion.identity;
                    fridges[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn == 11) {
                int randIndex = ChooseAnInActiveGameObjectIndex(beds, "beds");
                if (randIndex != 99) {
                    beds[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.32f);
                    beds[randIndex].transform.rotation = Quaternion.identity;
                    beds[randIndex].gameObject.SetActive(true);
                }
            }
            else if (randomSpawn >= 12 && randomSpawn < 15) {
                int randIndex = ChooseAnInActiveGameObjectIndex(propsGroups, "PropsGroup");
                if (randIndex != 99) {
                    propsGroups[randIndex].position = new Vector2(Random.Range(-3f, 3f), nextFloorYPos - 4.93f);
                    propsGroups[randIndex].transform.rotation = Quaternion.identity;
                    propsGroups[randIndex].gameObject.SetActive(true);
                }
            }
        }
    }
    private int ChooseAnInActiveGameObjectIndex(Transform[] _arrayOfTransform, string _warningText) {
        // Returns a random index whose object is inactive, or 99 for none. The first pick is kept
        // if its object is inactive; otherwise up to Length more picks are tried. The array must be
        // non-empty, and with 100 or more entries index 99 cannot be told apart from none.
        int randIndex = Random.Range(0, _arrayOfTransform.Length);
        if (_arrayOfTransform[randIndex].gameObject.activeInHierarchy) {
            for (int i = 0; i < _arrayOfTransform.Length; i++) {
                randIndex = Random.Range(0, _arrayOfTransform.Length);
                if (!_arrayOfTransform[randIndex].gameObject.activeInHierarchy) {
                    return randIndex;
                }
            }
        }
        else {
            return randIndex;
        }
        return 99;
    }
}
