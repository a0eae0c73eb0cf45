/*
 * Holds the map's named cities, at most one per tile when added through NameCity, and names the
 * city on the selected tile from cityInput; GameSaver writes and restores this list.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;

public class TileManager : MonoBehaviour
{
    public int selectedX;
    public int selectedY;
    public TMP_InputField cityInput;
    public List<City> cities;

    /// <summary>
    /// A tile holds one city: naming it again renames that city.
    /// </summary>
    public void NameCity()
    {
        // Only the first city on the tile is found and renamed.
        City city = cities.Find(c => c.x == selectedX && c.y == selectedY);
        if (city == null)
        {
            cities.Add(new City { cityName = cityInput.text, x = selectedX, y = selectedY });
        }
        else
        {
            city.cityName = cityInput.text;
        }
    }
}

[System.Serializable]
public class City
{
    public string cityName;
    public int x;
    public int y;
}
