/*
 * Lays out 100 floors in a vertical stack 3.77 units apart. It either instantiates copies of
 * floorGeneral under _100FloorsParent, or moves the existing floors100 entries and labels each
 * with its index. Both routines continue from nextFloorYpos, so starting at 0 the floor at index
 * 10 lands at y = 37.7, and running both in turn keeps stacking upward.
 */
using UnityEngine;
using UnityEngine.UI;

public class meGenerate100Floors : MonoBehaviour {

    // FOR TESTING ONLY

    // Components:
    [SerializeField]
    private Transform _100FloorsParent;

    [SerializeField]
    private Transform groundFloor, roof, floorGeneral;

    [SerializeField]
    private Transform[] floors100;

    private float nextFloorYpos;

    // Use this for initialization
    void Start() {
    }

    private void Generate100Floors() {
        for (int i = 0; i < 100; i++) {
            GameObject floor = Instantiate(floorGeneral.gameObject, new Vector2(0, nextFloorYpos), Quaternion.identity);
            floor.transform.parent = _100FloorsParent;

            nextFloorYpos += 3.77f; // yStep of each floor
        }
    }

    /// <summary>
    /// Requires floors100 to hold at least 100 entries, each with a Text component in its children.
    /// </summary>
    private void ArrangeFloors() {
        for (int i = 0; i < 100; i++) {
            floors100[i].transform.position = new Vector2(0, nextFloorYpos);

            Text floorLabel = floors100[i].GetComponentInChildren<Text>();
            floorLabel.text = i.ToString();

            nextFloorYpos += 3.77f; // yStep of each floor
        }
    }
}
