/*
 * Keeps the player's records and audio settings in a GameData object and copies them to and from
 * PlayerPrefs. It loads once in Awake and writes only when Save is called.
 */
using System;
using UnityEngine;

public class SaverLoader : MonoBehaviour
{
    public static SaverLoader Instance;

    [SerializeField]
    public GameData CurrentSaveData;


    /// <summary>
    /// Because loading happens in Awake, other scripts' Start methods already see the stored
    /// records.
    /// </summary>
    private void Awake()
    {
        Instance = this;

        Load();
    }

    void Start()
    {
        
    }

    /// <summary>
    /// Writes each field under its own key, storing the two booleans as 1 or 0.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetFloat("MaxDistance_Save", CurrentSaveData.MAXdistance);
        PlayerPrefs.SetInt("MaxZombie_Save", CurrentSaveData.MAXzombie);
        PlayerPrefs.SetInt("MAXZOMBIEAllTime_Save", CurrentSaveData.MAXZOMBIEAllTime);
        PlayerPrefs.SetInt("MAXcombo_Save", CurrentSaveData.MAXcombo);
        PlayerPrefs.SetFloat("MAXfly_Save", CurrentSaveData.MAXfly);
        PlayerPrefs.SetInt("GamesPlayed_Save", CurrentSaveData.GamesPlayed);

        if (CurrentSaveData.MusicEnabled) { PlayerPrefs.SetInt("MusicEnabled_Save", 1); }
        if (!CurrentSaveData.MusicEnabled) { PlayerPrefs.SetInt("MusicEnabled_Save", 0); }

        if (CurrentSaveData.SoundEnabled) { PlayerPrefs.SetInt("SoundEnabled_Save", 1); }
        if (!CurrentSaveData.SoundEnabled) { PlayerPrefs.SetInt("SoundEnabled_Save", 0); }
    }

    /// <summary>
    /// PlayerPrefs returns 0 for missing keys, so on a first run every record reads 0 and both
    /// audio flags come out false.
    /// </summary>
    public void Load()
    {
        CurrentSaveData.MAXdistance = PlayerPrefs.GetFloat("MaxDistance_Save");
        CurrentSaveData.MAXzombie = PlayerPrefs.GetInt("MaxZombie_Save");
        CurrentSaveData.MAXZOMBIEAllTime = PlayerPrefs.GetInt("MAXZOMBIEAllTime_Save");
        CurrentSaveData.MAXcombo = PlayerPrefs.GetInt("MAXcombo_Save");
        CurrentSaveData.MAXfly = PlayerPrefs.GetFloat("MAXfly_Save");
        CurrentSaveData.GamesPlayed = PlayerPrefs.GetInt("GamesPlayed_Save");

        // Only 1 and 0 are mapped, so any other stored number leaves the flag as it was before
        // Load.
        if(PlayerPrefs.GetInt("MusicEnabled_Save") == 1) { CurrentSaveData.MusicEnabled = true; }
        if(PlayerPrefs.GetInt("MusicEnabled_Save") == 0) { CurrentSaveData.MusicEnabled = false; }

        if(PlayerPrefs.GetInt("SoundEnabled_Save") == 1) { CurrentSaveData.SoundEnabled = true;}
        if(PlayerPrefs.GetInt("SoundEnabled_Save") == 0) { CurrentSaveData.SoundEnabled = false;}
    }
}

/// <summary>
/// Field defaults match what Load produces when no keys are stored.
/// </summary>
[Serializable]

public class GameData
{
    public float MAXdistance = 0;
    public int MAXzombie = 0;
    public int MAXZOMBIEAllTime = 0;
    public int MAXcombo = 0;
    public float MAXfly = 0;
    public int GamesPlayed = 0;

    public bool MusicEnabled = false;
    public bool SoundEnabled = false;
}
