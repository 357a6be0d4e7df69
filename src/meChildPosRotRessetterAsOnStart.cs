/*
 * Records each direct child's local x/y position and z rotation at Start, then restores them and
 * reactivates the child on every enable or call to ResetToOriginalPattern. The two arrays are
 * indexed in step with directChilds.
 */
using System.Collections.Generic;
using UnityEngine;

public class meChildPosRotRessetterAsOnStart : MonoBehaviour
{
    public List<Transform> directChilds;

    public Vector2[] childsInitialPos;


    public float[] childsInitialZ_Rotation;

    /// <summary>
    /// On the very first enable this runs before Start, so it works from whatever the serialized
    /// lists hold; later enables use the values Start captured.
    /// </summary>
    private void OnEnable()
    {
        ResetToOriginalPattern();
    }

    // Use this for initialization
    void Start()
    {
        if(this.transform.childCount > 0)
        {
            for (int i = 0; i < this.transform.childCount; i++)
            {
                Transform trans = this.transform.GetChild(i).GetComponent<Transform>();
                if (trans.parent == this.transform)
                {
                    directChilds.Add(trans);
                }
            }

            childsInitialPos = new Vector2[directChilds.Count];
            childsInitialZ_Rotation = new float[directChilds.Count];

            for (int i = 0; i < directChilds.Count; i++)
            {
                childsInitialPos[i] = new Vector2(directChilds[i].localPosition.x, directChilds[i].localPosition.y);
                childsInitialZ_Rotation[i] = directChilds[i].transform.localEulerAngles.z;
            }
        }
    }

    public void ResetToOriginalPattern()
    {
        if (this.transform.childCount > 0)
        {
            for (int i = 0; i < directChilds.Count; i++)
            {
                // Local z is reset to 0 and only the z angle is restored, so any x or y rotation
                // is cleared.
                directChilds[i].localPosition = new Vector3(childsInitialPos[i].x, childsInitialPos[i].y);
                directChilds[i].localRotation = Quaternion.Euler(0f, 0f, childsInitialZ_Rotation[i]);
                directChilds[i].gameObject.SetActive(true);
            }
        }
    }
}
