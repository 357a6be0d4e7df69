/*
 * Holds a serialized coin count; its Start and Update callbacks are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevel : MonoBehaviour
{
    [SerializeField]
    private int _coins;

    void Start()
    {

    }

    void Update()
    {

    }
}
