using UnityEngine;
using System.IO;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Writes saves where SaveManager lists them, and applies a loaded save when its map opens.
/// </summary>
public class GameSaver : MonoBehaviour
{
    public TMP_InputField saveInput;
    public KingdomBorderData data;
    public TileManager tiles;

    private void Start()
    {
        if (GameSession.loadedGameData != null)
        {
            data.kingdoms = GameSession.loadedGameData.kingdoms;
            data.borders = GameSession.loadedGameData.borders;
            data.leaders = GameSession.loadedGameData.leaders;
            tiles.cities = GameSession.loadedGameData.cities;
            // Cleared, so the next map opened from the main menu starts fresh.
            GameSession.loadedGameData = null;
        }
    }

    public void SaveGame()
    {
        GameSaveData saveData = new GameSaveData { map = SceneManager.GetActiveScene().name, kingdoms = data.kingdoms, borders = data.borders, leaders = data.leaders, cities = tiles.cities };
        File.WriteAllText(Path.Combine(Application.persistentDataPath, saveInput.text + ".json"), JsonUtility.ToJson(saveData));
    }
}
