/*
 * Drives the in-game pause menu and the Enter key for text fields. Update flips hitEscape on each
 * Escape press. While hitEscape is false, Update hides the menu object and resets it to the exit
 * page, so the menu always reopens on that page. UI buttons call the public methods to switch
 * pages or to set one of the is* flags before typing. Enter then runs the action for every flag
 * that is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GameMenu : MonoBehaviour
{
    public GameObject exitObject;
    public GameObject exitMenu;
    public GameObject saveMenu;
    public GameObject loadMenu;
    public GameObject weightMenu;
    public bool hitEscape = true;
    public SaveManager load;
    public CameraRig cam;
    public bool isTyping;
    public bool isCreating;
    public bool isRenaming;
    public bool isLeadering;
    public bool isSaving;
    public bool isCitying;

    public NationCreator card;
    public NationEditor brush;
    public GameSaver save;
    public TileManager tileMan;

    /// <summary>
    /// Runs every frame, so the page reset in the else branch repeats each frame while the menu is
    /// closed; page changes only hold while it is open.
    /// </summary>
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // hitEscape starts true, so the menu is visible until the first Escape press or a call
            // to Resume.
            hitEscape = !hitEscape;
        }
        if (hitEscape)
        {
            exitObject.SetActive(true);
        }
        else
        {
            exitObject.SetActive(false);
            exitMenu.SetActive(true);
            saveMenu.SetActive(false);
            loadMenu.SetActive(false);
            weightMenu.SetActive(false);
        }
        // Nothing happens on Enter unless isTyping is set. Several flags can be set at once; each
        // one runs in this order on the same press and is then cleared, and isTyping is cleared
        // even if no flag was set.
        if (isTyping && Input.GetKeyDown(KeyCode.Return))
        {
            if (isCreating)
            {
                card.NewNation();
                isCreating = false;
            }
            if (isRenaming)
            {
                brush.editNationNameButton();
                isRenaming = false;
            }
            if (isLeadering)
            {
                brush.editLeaderButton();
                isLeadering = false;
            }
            if (isSaving)
            {
                save.SaveGame();
                isSaving = false;
            }
            if (isCitying)
            {
                tileMan.NameCity();
                isCitying = false;
            }
            print("Hit Enter");
            isTyping = false;
        }
    }
    public void Back()
    {
        loadMenu.SetActive(false);
        saveMenu.SetActive(false);
        exitMenu.SetActive(true);
    }
    public void Save()
    {
        saveMenu.SetActive(true);
        exitMenu.SetActive(false);
    }
    public void Load()
    {
        // Rebuilds the save buttons first, so files written since the last refresh appear in the
        // list.
        load.RefreshLoadButtons();
        loadMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void Weights()
    {
        weightMenu.SetActive(true);
        exitMenu.SetActive(false);
    }

    public void Exit()
    {
        Application.Quit(); // Quits the game
    }

    public void Resume()
    {
        // Setting this to false makes the next Update hide the menu and reset it to the exit page.
        hitEscape = false;
    }

    public void MainMenu()
    {
        SceneManager.LoadScene("MainMenuScene");
    }
    public void stopCreate()
    {
        isCreating = false;
    }
    public void startCreate()
    {
        isCreating = true;
    }
    public void stopRenaming()
    {
        isRenaming = false;
    }
    public void startRenaming()
    {
        isRenaming = true;
    }
    public void stopMove()
    {
        isTyping = true;
    }
    public void startMove()
    {
        isTyping = false;
    }
    public void stopLeadering()
    {
        isLeadering = false;
    }
    public void startLeadering()
    {
        isLeadering = true;
    }
    public void stopSaving()
    {
        isSaving = false;
    }
    public void startSaving()
    {
        isSaving = true;
    }
    public void stopCitying()
    {
        isCitying = false;
    }
    public void startCitying()
    {
        isCitying = true;
    }
}
