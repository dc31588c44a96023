using UnityEngine;

/// <summary>
/// Sits on LevelMangerObj; the start button's StratFirst sends the level's lions (level+1 of them)
/// and resumes time.
/// </summary>
public class LevelManger : MonoBehaviour {
public GameObject[] Lions; // all inactive until StratFirst

void StratFirst()
{
    for (int i = 0; i <= PlayerPrefs.GetInt("level"); i++)
    {
        Lions[i].SetActive(true);
    }
    Time.timeScale = 1;
}
}
