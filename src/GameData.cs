using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the player keeps between runs: the sound setting, the chosen game and the best score of
/// each game, read from PlayerPrefs when created.
/// </summary>
public class GameData
{
    public bool sound = true;
    public moldType mold;
    public Dictionary<moldType, int> scores = new Dictionary<moldType, int>();

    public GameData()
    {
        sound = PlayerPrefs.GetInt("sound", 1) == 1;
        mold = (moldType)PlayerPrefs.GetInt("mold", (int)Singleton<PlayManager>.Instance.ShowTypes[0]);
        for (moldType type = moldType.empty; type < moldType.max; type++)
        {
            if (PlayerPrefs.HasKey("score" + type))
            {
                scores[type] = PlayerPrefs.GetInt("score" + type);
            }
        }
    }

    public void Save()
    {
        PlayerPrefs.SetInt("sound", sound ? 1 : 0);
        PlayerPrefs.SetInt("mold", (int)mold);
        foreach (KeyValuePair<moldType, int> score in scores)
        {
            PlayerPrefs.SetInt("score" + score.Key, score.Value);
        }
        PlayerPrefs.Save();
    }
}
