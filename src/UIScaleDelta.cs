/*
 * Resizes this RectTransform so a GridLayoutGroup's cells fit. WIDTH mode sizes the width from the
 * active children, and HEIGHT mode sizes the height from all children. OnEnable caches the
 * components, so CalculateChild works only after the object has been enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIScaleDelta : MonoBehaviour {

    public enum ScaleArea
    {
        WIDTH,
        HEIGHT
    }

    public ScaleArea scaleArea;

    private GridLayoutGroup gridGroup;
    private RectTransform thisRectTransform;

    private float scaleHeight;
    private float scaleWidth;

    void OnEnable()
    {
        gridGroup = GetComponent<GridLayoutGroup>();
        thisRectTransform = GetComponent<RectTransform>();
    }

    public void CalculateChild()
    {
        Calculate();
    }


	void Calculate()
    {
        if (scaleArea == ScaleArea.WIDTH)
        {
            thisRectTransform.sizeDelta = new Vector2(GetChildWidth(), gridGroup.cellSize.y);
            thisRectTransform.anchoredPosition = new Vector2(0, 10.0f);
        }
        if (scaleArea == ScaleArea.HEIGHT)
        {
            thisRectTransform.sizeDelta = new Vector2(gridGroup.cellSize.x, GetChildHeight());

        }
    }

    float GetChildWidth()
    {
        scaleWidth = 0;

        int childCount = transform.childCount;
        int activeObjCount = 0;
      
        for (int i = 0; i <childCount; i++)
        {
            if (transform.GetChild(i).gameObject.activeSelf)
            {
                activeObjCount++;
            }
            
        }
        // Each active child takes its cell width plus 20 units; for example, cellSize.x of 100
        // with 3 of 4 children active gives 360.
        scaleWidth = (gridGroup.cellSize.x+20) * activeObjCount;
        return scaleWidth;
        
    }
    float GetChildHeight()
    {
        scaleHeight = 0;

        int childCount = transform.childCount;
        

        // Counts inactive children too: 5 children with cellSize.y of 80 give 400.
        scaleHeight = (gridGroup.cellSize.y) * childCount;
        return scaleHeight;

    }

}
