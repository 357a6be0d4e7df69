/*
 * Prepares a roof: SetRoofsBreakablesAndHostages arms its hostage at once and, 0.1 seconds later,
 * activates every breakable child and assigns each a break type. The first building always gets
 * all one-hit breakables; later buildings draw one of five preset combinations at random. Types
 * are assigned before SetSprites is called on every child. Separately, Start shows the hostage
 * object two seconds after this component starts.
 */
using UnityEngine;

public class meRoofFloor : MonoBehaviour
{
    public meHostage hostageOnTheRoof;

    [SerializeField]
    Transform breakablesParent;

    meFloorBreakable[] breakableChilds;

    bool breakableChildHasBeenGot;

    /// <summary>
    /// Combinations drawn for later buildings; 4, 5 and 6 are handled by the switch but are not in
    /// this list.
    /// </summary>
    int[] roofBreakableCombinations = new int[] { 1, 2, 3, 7, 8 };

    void Start()
    {
        // Runs once when the component starts, not on each call to SetRoofsBreakablesAndHostages.
        Invoke("ActivateHostage", 2f);
    }

    public void SetRoofsBreakablesAndHostages()
    {
        Invoke("ActivateAllBreakables", 0.1f);
        
        hostageOnTheRoof.SetHostageStatus();
    }

    void ActivateAllBreakables()
    {
        if (!breakableChildHasBeenGot)
        {
            // Collected once, inactive children included; later calls reuse this array.
            breakableChilds = breakablesParent.GetComponentsInChildren<meFloorBreakable>(true);

            breakableChildHasBeenGot = true;
        }

        foreach (meFloorBreakable child in breakableChilds)
        {
            child.gameObject.SetActive(true);
        }

        // A track count of 0 marks the first building, which always uses combination 1.
        if (meObjectsPoolingManager.instance.pcgChunkController.BuildingNoCountTrack == 0)
        {
            SetFloorBaseBreakablesAccordingly(1);
        }
        else
        {
            // Integer Random.Range excludes the upper bound, so the index is 0 to 4 and each of
            // the five combinations is equally likely.
            int rndFloorBrekableSet = Random.Range(0, roofBreakableCombinations.Length);

            SetFloorBaseBreakablesAccordingly(roofBreakableCombinations[rndFloorBrekableSet]);
        }

        // Runs after the types are set, so the sprites follow the chosen combination.
        foreach (meFloorBreakable child in breakableChilds)
        {
            child.SetSprites();
        }
    }

    /// <summary>
    /// Assigns types by index, in the order GetComponentsInChildren returned the children. Fixed
    /// counts need enough children: combination 3 writes indices 0 to 6, so fewer than seven
    /// children goes out of range. With 12 children, combination 8 makes indices 0 to 5 one hit and
    /// 6 to 11 two hits. An unknown value changes nothing and leaves the earlier types.
    /// </summary>
    void SetFloorBaseBreakablesAccordingly(int _floorBaseBreakablesCombo)
    {
        switch (_floorBaseBreakablesCombo) 
        {
            case 1:     //all oneHit
                for (int i = 0; i < breakableChilds.Length; i++) 
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }
                break;

            case 2:   //All twoHits

                for (int i = 0; i < breakableChilds.Length; i++)    //All goes here                                           
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }
               
                break;

            case 3:   //first 7 onehits , others are 2hits

                for (int i = 0; i < 7; i++)     //starting to 6                        
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                for (int i = 7; i < breakableChilds.Length; i++)    //All goes here    8th to last                                         
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }

                break;

            case 4:   //first 7 onehits only 

                for (int i = 0; i < 7; i++)     //starting to 6                        
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                for (int i = 7; i < breakableChilds.Length; i++)    //All goes here    8th to last                                         
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }

                break;

            case 5:     //first 10 onehits only 

                for (int i = 0; i < 10; i++)     //starting to 9                        
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                for (int i = 10; i < breakableChilds.Length; i++)    //All goes here    11th to last                                         
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }

                break;

            case 6:     //first 4 onehits only 

                for (int i = 0; i < 4; i++)     //starting to 3                        
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                for (int i = 4; i < breakableChilds.Length; i++)    //All goes here    5th to last                                         
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.unBreakable;
                }

                break;

            case 7:     //first 4 onehits , others are 2hits

                for (int i = 0; i < 4; i++)     //starting to 3                        
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                for (int i = 4; i < breakableChilds.Length; i++)    //All goes here    5th to last                                         
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }

                break;

            case 8:     //first 6 onehits , others are 2hits

                for (int i = 0; i < 6; i++)     //starting to 5                        
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.oneHitBreakable;
                }

                for (int i = 6; i < breakableChilds.Length; i++)    //All goes here    7th to last                                         
                {
                    breakableChilds[i].floorBreakableTypeIs = meFloorBreakable.FloorBrekableTypeIs.twoHitBreakable;
                }

                break;

            default:
                break;
        }
    }

    void ActivateHostage()
    {
        hostageOnTheRoof.gameObject.SetActive(true);
    }
}
