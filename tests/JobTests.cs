/*
 * Drives the game scripts the way the console host does. Each test opens a scene with Scenes.Open,
 * finds scripts with Get, calls their public handlers or fills Input, and runs Engine.Step before
 * checking fields. Engine.objects, Input, Time, Application and SceneManager are static and
 * shared, so every test opens its own scene first and only the latest scene is searched. The
 * constructor and Dispose give each test a fresh temporary save folder and reset the platform and
 * quit flag.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each one gets its own empty save folder,
    /// starts on Linux and has no quit requested.
    /// </summary>
    public JobTests()
    {
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.quitRequested = false;
    }

    public void Dispose()
    {
        Directory.Delete(Application.persistentDataPath, true);
    }

    /// <summary>
    /// Inactive objects are included, and First throws when no component is a T, which fails the
    /// test.
    /// </summary>
    private static T Get<T>()
    {
        return Engine.objects.SelectMany(o => o.components).OfType<T>().First();
    }

    /// <summary>
    /// The key counts for this one step only, since the step's end clears keys.
    /// </summary>
    private static void Press(KeyCode key)
    {
        Input.keys.Add(key);
        Engine.Step();
    }

    [Fact]
    public void MainMenuPanelsOpenAndEachScenarioLoadsItsMap()
    {
        Scenes.Open("MainMenuScene");
        MainMenuController menu = Get<MainMenuController>();
        menu.newGame();
        Assert.True(menu.newGamePanel.activeSelf);
        Assert.False(menu.mainMenuPanel.activeSelf);
        menu.Back();
        menu.loadGames();
        Assert.True(menu.loadGamePanel.activeSelf);
        Assert.False(menu.mainMenuPanel.activeSelf);
        menu.Back();
        Assert.True(menu.mainMenuPanel.activeSelf);
        Assert.False(menu.loadGamePanel.activeSelf);

        var scenarios = new (Action<MainMenuController> load, string scene)[] { (m => m.loadAsia(), "BuildAsia"), (m => m.loadBrit(), "BritishEmpire"), (m => m.loadMedi(), "Mediterranean (AC1)"), (m => m.loadCar(), "CarolineEmpire"), (m => m.loadMidE(), "MiddleEast") };
        foreach (var scenario in scenarios)
        {
            Scenes.Open("MainMenuScene");
            scenario.load(Get<MainMenuController>());
            // LoadScene only records the name; the map and its GameMenu exist once this step
            // builds them.
            Engine.Step();
            Assert.Equal(scenario.scene, SceneManager.GetActiveScene().name);
            Assert.NotNull(Get<GameMenu>());
        }
    }

    [Fact]
    public void ExitAndMobilePlatformsQuit()
    {
        Scenes.Open("MainMenuScene");
        Assert.False(Application.quitRequested);
        Get<MainMenuController>().Exit();
        Assert.True(Application.quitRequested);

        Application.quitRequested = false;
        // On iPhone and Android, merely opening the main menu must request quit during its first
        // frame.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Scenes.Open("MainMenuScene");
        Assert.True(Application.quitRequested);

        Application.quitRequested = false;
        Application.platform = RuntimePlatform.Android;
        Scenes.Open("MainMenuScene");
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void PauseMenuTogglesOpensPanelsAndResets()
    {
        Scenes.Open("BritishEmpire");
        GameMenu menu = Get<GameMenu>();
        Assert.True(menu.exitObject.activeSelf);
        // Escape hides the overlay the scene opens with, and a second Escape shows it again.
        Press(KeyCode.Escape);
        Assert.False(menu.exitObject.activeSelf);
        Press(KeyCode.Escape);
        Assert.True(menu.exitObject.activeSelf);

        menu.Save();
        Assert.True(menu.saveMenu.activeSelf);
        Assert.False(menu.exitMenu.activeSelf);
        menu.Back();
        Assert.False(menu.saveMenu.activeSelf);
        Assert.True(menu.exitMenu.activeSelf);
        menu.Load();
        Assert.True(menu.loadMenu.activeSelf);
        Assert.False(menu.exitMenu.activeSelf);
        menu.Back();
        Assert.False(menu.loadMenu.activeSelf);
        menu.Weights();
        Assert.True(menu.weightMenu.activeSelf);
        Assert.False(menu.exitMenu.activeSelf);

        menu.Save();
        menu.Load();
        // Resume is called with sub menus open. After a step the overlay must be hidden, every sub
        // menu closed and the exit menu back.
        menu.Resume();
        Engine.Step();
        Assert.False(menu.exitObject.activeSelf);
        Assert.False(menu.saveMenu.activeSelf || menu.loadMenu.activeSelf || menu.weightMenu.activeSelf);
        Assert.True(menu.exitMenu.activeSelf);

        menu.Exit();
        Assert.True(Application.quitRequested);
        menu.MainMenu();
        Engine.Step();
        Assert.Equal("MainMenuScene", SceneManager.GetActiveScene().name);
        Assert.NotNull(Get<MainMenuController>());
    }

    [Fact]
    public void CameraMovesZoomsAndPansUnlessTyping()
    {
        Scenes.Open("BritishEmpire");
        CameraRig rig = Get<CameraRig>();
        // Time.deltaTime is static, so it is raised to 0.5 for this one step and put back right
        // after, before it reaches later steps or tests.
        Time.deltaTime = 0.5f;
        // Each axis value is seen by the next step only, because the step's end clears axes.
        Input.axes["ah"] = 1;
        Input.axes["b"] = -2;
        Engine.Step();
        Time.deltaTime = 0.02f;
        Assert.Equal(new Vector3(5, -10, 0), rig.transform.position);

        Input.axes["c"] = 0.4f;
        Engine.Step();
        Assert.Equal(3, Camera.main.orthographicSize);
        Input.axes["c"] = 0.5f;
        Engine.Step();
        Assert.Equal(2, Camera.main.orthographicSize);
        Press(KeyCode.Minus);
        Assert.Equal(12, Camera.main.orthographicSize);
        Press(KeyCode.Equals);
        Assert.Equal(2, Camera.main.orthographicSize);

        Input.mousePosition = new Vector3(100, 50, 0);
        // Buttons are not cleared between steps, so button 2 stays held until removed, and only
        // the first of these steps sees it newly pressed.
        Input.buttons.Add(2);
        Engine.Step();
        Input.mousePosition = new Vector3(120, 60, 0);
        // With the mouse unmoved on this extra step, the expected position holds only if a held,
        // still button adds no further pan.
        Engine.Step();
        Engine.Step();
        Input.buttons.Remove(2);
        Assert.Equal(new Vector3(-5, -15, 0), rig.transform.position);

        // After stopMove, the axes and the Minus key, all read on the one Press step, must leave
        // position and size unchanged.
        Get<GameMenu>().stopMove();
        Input.axes["ah"] = 1;
        Input.axes["c"] = 1;
        Press(KeyCode.Minus);
        Assert.Equal(new Vector3(-5, -15, 0), rig.transform.position);
        Assert.Equal(2, Camera.main.orthographicSize);
    }

    [Fact]
    public void WeightsReachTheDeckAndTheBrush()
    {
        float[] defaults = { 4, 4, 4, 2, 2, 1, 1, 1, 1 };
        string[] sliders = { "leSlider", "meSlider", "seSlider", "sSlider", "ssSlider", "uSlider", "nnSlider", "nlSlider", "bcSlider" };
        MethodInfo[] methods = typeof(WeightSliders).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        // Each Apply method and confirmWeights is called twice on a fresh map. Each must still
        // leave exactly the nine default weights, both powers at 4500 and hitEscape false.
        foreach (MethodInfo apply in methods.Where(m => m.Name.StartsWith("Apply") || m.Name == "confirmWeights"))
        {
            Scenes.Open("BritishEmpire");
            WeightSliders weights = Get<WeightSliders>();
            Assert.Equal(1, weights.scroll.value);
            apply.Invoke(weights, null);
            apply.Invoke(weights, null);
            Assert.Equal(defaults, Get<NationCreator>().allCards.Select(c => c.weight));
            Assert.Equal(4500, Get<NationEditor>().maxPower);
            Assert.Equal(4500, Get<NationEditor>().normalPower);
            Assert.False(Get<GameMenu>().hitEscape);
        }

        // Each handler, run alone, moves only the weight or the power that its slider feeds.
        foreach (MethodInfo handler in methods.Where(m => !m.Name.StartsWith("Apply") && m.Name != "confirmWeights"))
        {
            Scenes.Open("BritishEmpire");
            WeightSliders weights = Get<WeightSliders>();
            // Slider i is set to 10 + i, so a changed weight names the slider that fed it: a
            // weight of 12 can only come from seSlider, index 2.
            for (int i = 0; i < sliders.Length; i++)
            {
                ((Slider)typeof(WeightSliders).GetField(sliders[i]).GetValue(weights)).value = 10 + i;
            }
            weights.drawSlider.value = 900;
            handler.Invoke(weights, null);
            weights.ApplyFirstCardSet();
            float[] dealt = Get<NationCreator>().allCards.Select(c => c.weight).ToArray();
            // moved holds the card indexes whose weight differs from the defaults; Single below
            // then demands exactly one.
            int[] moved = Enumerable.Range(0, 9).Where(i => dealt[i] != defaults[i]).ToArray();
            if (moved.Length == 0)
            {
                // A handler that changed no weight must be the one that carries the draw slider's
                // 900 into maxPower.
                Assert.Equal(900, Get<NationEditor>().maxPower);
            }
            else
            {
                Assert.Equal(10 + moved.Single(), dealt[moved[0]]);
                Assert.Equal(4500, Get<NationEditor>().maxPower);
            }
        }
    }

    [Fact]
    public void EnterRunsEachPendingActionOnlyWhileTyping()
    {
        Scenes.Open("BritishEmpire");
        GameMenu menu = Get<GameMenu>();
        KingdomBorderData data = Get<KingdomBorderData>();
        // startMove ends typing before startCreate, so this Return must add no nation although a
        // name is typed.
        menu.stopMove();
        menu.startMove();
        menu.startCreate();
        Get<NationCreator>().nameInput.text = "Avalon";
        Press(KeyCode.Return);
        Assert.Empty(data.kingdoms);
        // Each start is undone by its stop, so this Return must change no kingdom, city or save
        // file.
        menu.stopMove();
        menu.stopCreate();
        menu.startRenaming();
        menu.stopRenaming();
        menu.startLeadering();
        menu.stopLeadering();
        menu.startSaving();
        menu.stopSaving();
        menu.startCitying();
        menu.stopCitying();
        Press(KeyCode.Return);
        Assert.Empty(data.kingdoms);
        Assert.Empty(Get<TileManager>().cities);
        Assert.Empty(Directory.GetFiles(Application.persistentDataPath));

        menu.stopMove();
        // nameInput still holds Avalon from above, so this Return adds Avalon. Each Return gets
        // its own stopMove and start, as the one before is expected to end typing.
        menu.startCreate();
        Press(KeyCode.Return);
        menu.stopMove();
        menu.startCreate();
        Get<NationCreator>().nameInput.text = "Lyonesse";
        Press(KeyCode.Return);
        Assert.Equal(new[] { "Avalon", "Lyonesse" }, data.kingdoms);
        Assert.Equal(1, data.borders[1].a);
        Assert.Contains(data.leaders[1], Get<leaderNames>().leaderName);
        Assert.False(menu.isCreating || menu.isTyping);

        NationEditor brush = Get<NationEditor>();
        brush.nation = 1;
        brush.nameInput.text = "Logres";
        brush.leaderInput.text = "Mab";
        menu.stopMove();
        // Renaming and leadering are both pending, and one Return applies both to nation 1.
        menu.startRenaming();
        menu.startLeadering();
        Press(KeyCode.Return);
        Assert.Equal(new[] { "Avalon", "Logres" }, data.kingdoms);
        Assert.Equal("Mab", data.leaders[1]);
        Assert.False(menu.isRenaming || menu.isLeadering);

        TileManager tiles = Get<TileManager>();
        tiles.selectedX = 3;
        tiles.selectedY = 4;
        // Naming tile (3, 4) twice keeps one city, renamed Caerleon. Tile (3, 5) then gets a
        // second city from the text still in the input: names Caerleon twice, at y 4 and 5.
        foreach (string name in new[] { "Camelot", "Caerleon" })
        {
            tiles.cityInput.text = name;
            menu.stopMove();
            menu.startCitying();
            Press(KeyCode.Return);
        }
        tiles.selectedY = 5;
        menu.stopMove();
        menu.startCitying();
        Press(KeyCode.Return);
        Assert.Equal(new[] { "Caerleon", "Caerleon" }, tiles.cities.Select(c => c.cityName));
        Assert.Equal(new[] { 4, 5 }, tiles.cities.Select(c => c.y));
        Assert.False(menu.isCitying);
    }

    [Fact]
    public void SaveIsListedLoadsItsMapAndAMissingOneLoadsNothing()
    {
        Scenes.Open("CarolineEmpire");
        GameMenu menu = Get<GameMenu>();
        // A nation with the empty default name and a city Camelot on tile (0, 0) are made, then
        // saved under the name one.
        menu.stopMove();
        menu.startCreate();
        Press(KeyCode.Return);
        Get<TileManager>().cityInput.text = "Camelot";
        menu.stopMove();
        menu.startCitying();
        Press(KeyCode.Return);
        KingdomBorderData saved = Get<KingdomBorderData>();
        Get<GameSaver>().saveInput.text = "one";
        menu.stopMove();
        menu.startSaving();
        Press(KeyCode.Return);
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "one.json")));
        Assert.False(menu.isSaving);

        // Listing twice must still give one button, labelled with the save's name without .json.
        menu.Load();
        menu.Load();
        Transform button = Assert.Single(Get<SaveManager>().loadPanel.Cast<Transform>());
        Assert.Equal("one", button.GetComponentInChildren<Text>().text);
        button.GetComponent<Button>().onClick.Invoke();
        // After the click's step the save's map is open as a new scene, whose data object is new
        // but whose lists equal the saved ones.
        Engine.Step();
        Assert.Equal("CarolineEmpire", SceneManager.GetActiveScene().name);
        Assert.NotSame(saved, Get<KingdomBorderData>());
        Assert.Equal(saved.kingdoms, Get<KingdomBorderData>().kingdoms);
        Assert.Equal(saved.borders, Get<KingdomBorderData>().borders);
        Assert.Equal(saved.leaders, Get<KingdomBorderData>().leaders);
        Assert.Equal("Camelot", Get<TileManager>().cities.Single().cityName);

        // With the file gone, LoadGameData gives null, and the new scene's listed button must
        // leave the same data object in place after a step.
        File.Delete(Path.Combine(Application.persistentDataPath, "one.json"));
        Assert.Null(Get<SaveManager>().LoadGameData("one"));
        KingdomBorderData loaded = Get<KingdomBorderData>();
        Get<SaveManager>().loadPanel.Cast<Transform>().Single().GetComponent<Button>().onClick.Invoke();
        Engine.Step();
        Assert.Same(loaded, Get<KingdomBorderData>());
        Get<GameMenu>().Load();
        Assert.Empty(Get<SaveManager>().loadPanel);
        Get<GameMenu>().MainMenu();
        Engine.Step();
        // Opening the map from the main menu must start with no kingdoms, so the earlier load does
        // not linger.
        Get<MainMenuController>().loadCar();
        Engine.Step();
        Assert.Empty(Get<KingdomBorderData>().kingdoms);
    }

    [Fact]
    public void ColorGridDrawsSetTilesAndIgnoresOutsideOnes()
    {
        Scenes.Open("BritishEmpire");
        ColorGrid grid = Get<ColorGrid>();
        Sprite first = grid.GetComponent<SpriteRenderer>().sprite;
        // A fresh grid is white; the test treats 0 to 9 as inside, and -1 or 10 as outside.
        Assert.Equal(Color.white, first.texture.GetPixel(9, 9));
        Color red = new Color(1, 0, 0, 1);
        grid.SetPixelChecked(2, 3, red);
        // Setting a pixel must destroy the old sprite and texture and put a new sprite in the
        // renderer, with (3, 2) still white so x and y are not swapped.
        Assert.True(first.destroyed && first.texture.destroyed);
        Texture2D texture = grid.GetComponent<SpriteRenderer>().sprite.texture;
        Assert.Equal(red, texture.GetPixel(2, 3));
        Assert.Equal(Color.white, texture.GetPixel(3, 2));
        foreach ((int x, int y) in new[] { (-1, 0), (10, 0), (0, -1), (0, 10) })
        {
            grid.SetPixelChecked(x, y, red);
        }
        // Coordinates off the grid must not replace the texture.
        Assert.Same(texture, grid.GetComponent<SpriteRenderer>().sprite.texture);
    }

    [Fact]
    public void EachNameTagToggleFlipsTheTagNextFrame()
    {
        Scenes.Open("BritishEmpire");
        NameTagToggle toggle = Get<NameTagToggle>();
        Assert.True(toggle.nameTag.activeSelf);
        foreach (Action flip in new Action[] { toggle.ShowName, toggle.ToggleNameTag, toggle.FlipNameTag, toggle.SwitchNameTag })
        {
            bool shown = toggle.nameTag.activeSelf;
            flip();
            Engine.Step();
            Assert.NotEqual(shown, toggle.nameTag.activeSelf);
        }
    }
}
