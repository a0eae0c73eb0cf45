using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One save file. map is the scene the save was made in, so loading it opens that scene.
/// </summary>
[System.Serializable]
public class GameSaveData
{
    public string map;
    public List<string> kingdoms;
    public List<Color> borders;
    public List<string> leaders;
    public List<City> cities;
}
