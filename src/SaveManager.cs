/*
 * Lists the JSON save files in the persistent data folder as buttons and loads one on click.
 * RefreshLoadButtons clears the panel, reads the names through GetSaveNames and gives each button
 * a listener that calls LoadGame. LoadGame reads the file through LoadGameData, stores the result
 * in GameSession.loadedGameData and opens the scene named by its map field. Names are kept without
 * the extension, which LoadGameData adds back.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SaveManager : MonoBehaviour
{
    public Transform loadPanel;
    public GameObject loadButton;
    private string saveDirectory;
    private string extension = ".json";

    void Awake()
    {
        // Set the save directory to a user-friendly location
        saveDirectory = Application.persistentDataPath;
        // saveDirectory must be set before this call, since GetSaveNames reads it.
        RefreshLoadButtons();
    }
    public void RefreshLoadButtons()
    {
        // Clear previous buttons
        ClearFileList();

        // Get all files in the save directory with the specified extension
        var fileNames = GetSaveNames();

        // Create buttons for each file
        foreach (var fileName in fileNames)
        {
            GameObject newButton = Instantiate(loadButton, loadPanel);
            newButton.GetComponentInChildren<Text>().text = fileName;
            // The foreach variable is new on each pass, so each listener loads the file named on
            // its own button.
            newButton.GetComponent<Button>().onClick.AddListener(() => LoadGame(fileName));
        }
    }
    public GameSaveData LoadGameData(string fileName)
    {
        string path = Path.Combine(saveDirectory, fileName+extension);

        if (File.Exists(path))
        {
            string json = File.ReadAllText(path);
            GameSaveData saveData = JsonUtility.FromJson<GameSaveData>(json);
            Debug.Log("Game loaded from JSON: " + fileName);
            return saveData;
        }
        else
        {
            Debug.LogWarning("Save file not found: " + fileName);
            // Callers must check for null; LoadGame skips the scene change in that case.
            return null;
        }
    }
    public List<string> GetSaveNames()
    {
        List<string> fileNames = new List<string>();

        // A missing folder gives an empty list, so no buttons are made.
        if (Directory.Exists(saveDirectory))
        {
            string[] files = Directory.GetFiles(saveDirectory, "*" + extension);
            foreach (var file in files)
            {
                fileNames.Add(Path.GetFileNameWithoutExtension(file));
            }
        }

        return fileNames;
    }

    private void LoadGame(string fileName)
    {
        GameSaveData loadedData = LoadGameData(fileName);
        if (loadedData != null)
        {
            // Pass loaded data to the game session and open its map
            GameSession.loadedGameData = loadedData;
            SceneManager.LoadScene(loadedData.map);
        }
    }
    void ClearFileList()
    {
        foreach (Transform child in loadPanel)
        {
            Destroy(child.gameObject);
        }
    }
}
