/*
 * Only stores a coin group number; there is no behaviour here.
 */
using UnityEngine;

public class meCoinsPattern : MonoBehaviour
{
    public int CoinGroupNum;
}
