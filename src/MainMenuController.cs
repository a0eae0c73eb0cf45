/*
 * Quits at start on Android and iOS. Otherwise it switches between the main, new game and load
 * panels, and loads a map scene by a fixed name when a map button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour
{
    public GameObject newGamePanel;
    public GameObject loadGamePanel;
    public GameObject mainMenuPanel;

    void Start()
    {
        // Only these two platforms are checked; every other platform goes on to the menu.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            print("Not for moble right now, quiting program!");
            Application.Quit();
            
        }
    }
    public void loadGames()
    {
        mainMenuPanel.SetActive(false);
        loadGamePanel.SetActive(true);
    }
      
    public void loadAsia()
    {
        SceneManager.LoadScene("BuildAsia");
    }
    public void loadBrit()
    {
        SceneManager.LoadScene("BritishEmpire");
    }
    public void loadMedi()
    {
        SceneManager.LoadScene("Mediterranean (AC1)");
    }
    public void loadCar()
    {
        SceneManager.LoadScene("CarolineEmpire");
    }
    public void loadMidE()
    {
        SceneManager.LoadScene("MiddleEast");
    }
    public void newGame()
    {
        newGamePanel.SetActive(true);
        mainMenuPanel.SetActive(false);
    }

    /// <summary>
    /// Turns off both sub panels, so it returns to the main panel whichever one is open.
    /// </summary>
    public void Back()
    {
        mainMenuPanel.SetActive(true);
        newGamePanel.SetActive(false);
        loadGamePanel.SetActive(false);
    }
    public void Exit()
    {
        Application.Quit();
    }
}
