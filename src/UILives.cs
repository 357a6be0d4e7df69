/*
 * Shows one icon per remaining life by activating the first N entries of _lives. It refreshes from
 * the player's static OnLivesUpdate event while enabled, and once in Start from the controller's
 * current Lives. LevelsUpdated does the same for _levels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UILives : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> _levels;

	[SerializeField]
	private List<GameObject> _lives;

    meSaveData saveData;
    mePowerUpManager powerUpManager;

    void Start()
    {
        saveData = meSaveData.Instance;
        powerUpManager = mePowerUpManager.Instance;
		LivesUpdated(meGameManager.instance.mePlayerController.Lives);
    }

    void OnEnable()
	{
		mePlayer.OnLivesUpdate += LivesUpdated;
	}

	void OnDisable()
	{
        mePlayer.OnLivesUpdate -= LivesUpdated;
	}

    public void LevelsUpdated(int level_)
    {
        for (int i = 0; i < _levels.Count; i++)
        {
            // With 5 icons and level_ 3, indices 0–2 turn on and 3–4 turn off. Zero or a negative
            // value turns all of them off, and values above the count turn all of them on.
            if (i < level_)
            {
                _levels[i].SetActive(true);
            }
            else
            {
                _levels[i].SetActive(false);
            }
        }
    }

	public void LivesUpdated(int lives_)
	{
		for (int i = 0; i < _lives.Count; i++)
		{
			if (i < lives_)
			{
				_lives[i].SetActive(true);
			}
			else
			{
				_lives[i].SetActive(false);
			}
		}
	}
}
