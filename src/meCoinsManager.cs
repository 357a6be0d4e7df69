/*
 * Places a pooled coin parent at a position and enables it with a chosen coin count, picking
 * parents at random.
 */
using UnityEngine;

public class meCoinsManager : MonoBehaviour
{
    #region Array

    [SerializeField]
    private meCoinsParent[] coinParents;

    #endregion Array

    public void ActivateCoin(int _noOfCoinsToActivate, Vector2 _positionOfTheCoin)
    {
        int indexOfGameObject = UnityEngine.Random.Range(0, coinParents.Length);
        // Only one retry is made: the loop either breaks on an inactive pick or returns on an
        // active one, so two active picks in a row drop the request.
        if (coinParents[indexOfGameObject].gameObject.activeInHierarchy)
        {
            for (int i = 0; i < coinParents.Length; i++)
            {
                indexOfGameObject = UnityEngine.Random.Range(0, coinParents.Length);
                if (!coinParents[indexOfGameObject].gameObject.activeInHierarchy)
                {
                    break;
                }
                return;
            }
        }

        // Set before SetActive because meCoinsParent reads it in OnEnable.
        coinParents[indexOfGameObject].noOfCoinsToActivate = _noOfCoinsToActivate;

        coinParents[indexOfGameObject].transform.position = _positionOfTheCoin;
        coinParents[indexOfGameObject].gameObject.SetActive(true);
    }

    /// <summary>
    /// Same two-pick search over transforms: returns an inactive index, or 99 when both picks land
    /// on active objects.
    /// </summary>
    private int ChooseAnInActiveGameObjectIndex(Transform[] _arrayOfTransform, string _warningText)
    {
        int indexOfGameObject = UnityEngine.Random.Range(0, _arrayOfTransform.Length);

        if (_arrayOfTransform[indexOfGameObject].gameObject.activeInHierarchy)
        {
            for (int i = 0; i < _arrayOfTransform.Length; i++)
            {
                indexOfGameObject = UnityEngine.Random.Range(0, _arrayOfTransform.Length);
                if (_arrayOfTransform[indexOfGameObject].gameObject.activeInHierarchy == false)
                {
                    return indexOfGameObject;
                }
                else
                {
                    return 99;
                }
            }
        }
        else
        {
            return indexOfGameObject;
        }

        return 99;
    }
}
