using UnityEngine;

public class meFloorNumber : MonoBehaviour {

    // Use this for initialization
    void Start() {

    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Hiding the number when the player reaches it acts as the signal for the floor counter to
    /// advance.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collider2D) {
        mePlayer player = collider2D.gameObject.GetComponent<mePlayer>();
        if (player != null) {
            gameObject.SetActive(false);   // for setting the floor counter text after reaching the relative floor number.
        }
    }
}
