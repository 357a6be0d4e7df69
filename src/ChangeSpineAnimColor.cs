/*
 * Tints the attached Spine skeleton once at start with zero red, full green and blue at 0.1 alpha;
 * Update does nothing.
 */
using UnityEngine;
using Spine.Unity;




public class ChangeSpineAnimColor : MonoBehaviour
{
    #region ACTION
    void Start()
    {
        Color Firecolor = new Color();


        Firecolor.r = 0;

        Firecolor.g = 1;

        Firecolor.b = 1;

        Firecolor.a = 0.1f;
        GetComponent<SkeletonAnimation>().Skeleton.SetColor(Firecolor);
    }
    #endregion
    #region Updates
    void Update()
    {

    }
    #endregion
}
