// The engine's part of loading a scene: each scene is built in code, wired as the scene would be.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public static class Scenes
{
    /// <summary>
    /// Opens a scene as the engine does when the game starts, and runs its first frame.
    /// </summary>
    public static void Open(string name)
    {
        // The loader is set on each open so that any later LoadScene, including one made by a
        // script, is built here too.
        SceneManager.loader = Build;
        SceneManager.LoadScene(name);
        // This step sees the pending name, clears the old objects and calls Build. It then runs
        // Awake, Start and the first Update of the new scripts.
        Engine.Step();
    }

    /// <summary>
    /// MainMenuScene is the main menu; any other name is a map.
    /// </summary>
    public static void Build(string name)
    {
        System.Console.WriteLine("scene " + name);
        if (name == "MainMenuScene")
        {
            MainMenuController menu = Add<MainMenuController>("MainMenu", null);
            menu.mainMenuPanel = Panel("MainMenuPanel", null, true);
            menu.newGamePanel = Panel("NewGamePanel", null, false);
            menu.loadGamePanel = Panel("LoadGamePanel", null, false);
            Saves(menu.loadGamePanel);
            return;
        }
        // Every other name gets the same objects; the name shows only through GetActiveScene,
        // which GameSaver stores in a save.
        GameMenu game = Add<GameMenu>("GameMenu", null);
        // The overlay starts shown with its exit menu, and the other menus sit under it. Hiding
        // the overlay therefore hides them too, and the frame step skips any script beneath it.
        game.exitObject = Panel("PauseOverlay", null, true);
        game.exitMenu = Panel("ExitMenu", game.exitObject, true);
        game.saveMenu = Panel("SaveMenu", game.exitObject, false);
        game.loadMenu = Panel("LoadMenu", game.exitObject, false);
        game.weightMenu = Panel("WeightMenu", game.exitObject, false);
        game.load = Saves(game.loadMenu);
        game.cam = Add<CameraRig>("Main Camera", null);
        // The Camera shares the rig's object, so Camera.main finds it and moving the rig's
        // transform moves the camera.
        game.cam.gameObject.AddComponent<Camera>();
        game.cam.Escape = game;
        // One KingdomBorderData is handed to the creator, the brush and the saver, so a nation
        // added by one is seen by the others and saved.
        KingdomBorderData data = Add<KingdomBorderData>("Kingdoms", null);
        game.card = Add<NationCreator>("NationCreator", null);
        game.card.nameInput = Add<TMP_InputField>("NationNameInput", null);
        game.card.data = data;
        game.card.names = Add<leaderNames>("LeaderNames", null);
        game.brush = Add<NationEditor>("Brush", null);
        game.brush.nameInput = Add<TMP_InputField>("RenameInput", null);
        game.brush.leaderInput = Add<TMP_InputField>("LeaderInput", null);
        game.brush.data = data;
        game.tileMan = Add<TileManager>("TileManager", null);
        game.tileMan.cityInput = Add<TMP_InputField>("CityInput", null);
        game.save = Add<GameSaver>("GameSaver", null);
        game.save.saveInput = Add<TMP_InputField>("SaveInput", game.saveMenu);
        game.save.data = data;
        game.save.tiles = game.tileMan;
        WeightSliders weights = Add<WeightSliders>("WeightSliders", null);
        // Each public Slider field of WeightSliders gets its own Slider, named after the field,
        // under the weight menu, so a new slider field is wired with no change here.
        foreach (FieldInfo field in typeof(WeightSliders).GetFields().Where(f => f.FieldType == typeof(Slider)))
        {
            field.SetValue(weights, Add<Slider>(field.Name, game.weightMenu));
        }
        weights.scroll = Add<Scrollbar>("Scroll", game.weightMenu);
        weights.card = game.card;
        weights.brush = game.brush;
        weights.Escape = game;
        Add<ColorGrid>("ColorGrid", null);
        Add<NameTagToggle>("NameTagToggle", null).nameTag = Panel("NameTag", null, true);
    }

    /// <summary>
    /// A SaveManager listing its load buttons in a panel inside the given one.
    /// </summary>
    private static SaveManager Saves(GameObject panel)
    {
        // Both scenes call this: the main menu for its load panel and a map for its load menu. The
        // list object starts shown inside the given panel.
        SaveManager saves = Add<SaveManager>("SaveManager", null);
        saves.loadPanel = Panel("SaveList", panel, true).transform;
        saves.loadButton = Add<Button>("LoadButton", null).gameObject;
        Add<Text>("Label", saves.loadButton);
        return saves;
    }

    private static T Add<T>(string name, GameObject parent) where T : Component
    {
        // Each component gets a new active GameObject of its own, which the GameObject constructor
        // registers in Engine.objects.
        return Panel(name, parent, true).AddComponent<T>();
    }

    private static GameObject Panel(string name, GameObject parent, bool active)
    {
        GameObject panel = new GameObject(name);
        panel.transform.parent = parent?.transform;
        panel.SetActive(active);
        return panel;
    }
}
