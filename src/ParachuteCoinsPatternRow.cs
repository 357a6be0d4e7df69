/*
 * Shows one randomly chosen child of _column1 and hides the others. Start caches the children
 * once, then calls SetPattern, which can run again to pick anew.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParachuteCoinsPatternRow : MonoBehaviour
{

    [SerializeField] private GameObject _column1;
    [SerializeField] private GameObject _ground;

    private List<GameObject> column1Gos = new List<GameObject>();


    [SerializeField]
    private Vector2 initPosition = Vector2.zero;
    private float nextPosition;
    public float coinPatternHight;

    private void Awake()
    {
       
    }

    void Start()
    {
        for (int i = 0; i < _column1.transform.childCount; i++)
        {
            column1Gos.Add(_column1.transform.GetChild(i).gameObject);
        }

        SetPattern();
    }

    public void OnTriggerExit2D(Collider2D collider2D_)
    {
    }



    public void SetPattern()
    {
        foreach (GameObject go in column1Gos)
            if (go.activeInHierarchy)
                go.SetActive(false);

        // Int Random.Range excludes the upper bound, so with 4 children the index is 0 to 3; zero
        // children throws here.
        column1Gos[UnityEngine.Random.Range(0, column1Gos.Count)].SetActive(true);
    }
}
