/*
 * On each left mouse press, picks a random entry of Numbers into currentNumber, drawing again by
 * recursion whenever the pick equals unwantedNum.
 */
using UnityEngine;

public class FPS_Counter : MonoBehaviour
{
    public int currentNumber;
    public int[] Numbers = new int[3] { 3, 4, 5 };
    public int unwantedNum = 4;
    void Start()
    {

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            GenerateRandomNum();
        }
    }

    public void GenerateRandomNum()
    {
        // Integer Random.Range excludes its upper bound, so the index is 0 to Length-1; with
        // {3,4,5} and 4 unwanted, the result is 3 or 5.
        currentNumber = Numbers[Random.Range(0, Numbers.Length)];
        if (currentNumber == unwantedNum)
        {
            GenerateRandomNum();
        }
        else
        {
            return;
        }
    }
}
