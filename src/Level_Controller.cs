/*
 * Shows the win or loss panel; a win also stores 1 under the next level's key, so Current_level 4
 * sets Level_5.
 */
using UnityEngine;

public class Level_Controller : MonoBehaviour
{
    public GameObject LevelComplete;
    public GameObject LevelFailed;

    public void Results(bool won)
    {
        if (won)
        {
            LevelComplete.SetActive(true);
            PlayerPrefs.SetInt("Level_" + (PlayerPrefs.GetInt("Current_level") + 1), 1);
        }
        else
        {
            LevelFailed.SetActive(true);
        }
    }
}
