// The game's main scene and autoloads, as Godot's project settings and .tscn set them up: the
// nodes, their exported values and the signal connections the scene makes.
using System;
using Godot;

public static class MainScene
{
    /// <summary>
    /// Builds the whole tree, then drives it with text commands read from standard input, one per
    /// line, until the input ends or the game calls Quit.
    /// </summary>
    public static void Main() => Load().Run(Console.In);

    // The autoloads on the root first, then the main scene.
    public static SceneTree Load()
    {
        // The new tree's root is already in the tree, so each AddChild below runs the added nodes'
        // _Ready at once: DebugLogSystem's runs before FTUEManager exists, and both run before any
        // node of the main scene.
        var tree = new SceneTree();
        tree.Root.AddChild(new DebugLogSystem { Name = "DebugLogSystem" });
        tree.Root.AddChild(new FTUEManager { Name = "FTUEManager" });
        // Instantiate returns a subtree that is not yet in any tree, so none of its _Ready calls
        // runs until this line, children before parents, and by then every reference, export and
        // signal connection made in Instantiate is in place.
        tree.Root.AddChild(Instantiate());
        return tree;
    }

    /// <summary>
    /// Builds the main scene detached from any tree: first the nodes, grouped as GameScreen,
    /// UIManager and MainMenu under Main, then their references, exported values and signal
    /// connections.
    /// </summary>
    private static SystemManager Instantiate()
    {
        var main = New<SystemManager>("Main", null);
        var gameManager = New<GameManager>("GameManager", main);

        var gameScreen = New<GameScreen>("GameScreen", main);
        var camera = New<ScreenSlider>("Camera", gameScreen);
        var firepit = New<Firepit>("Firepit", gameScreen);
        var flame = New<Node2D>("Flame", firepit);
        var flameCurve = New<FlameCurve>("FlameCurve", flame);
        var flameLine = New<Line2D>("FlameLine", flameCurve);
        var smoke = New<CpuParticles2D>("Smoke", firepit);
        var badWeather = New<BadWeather>("BadWeather", gameScreen);
        var clouds = New<Node2D>("Clouds", badWeather);
        var heldItem = New<PlayerHeldItem>("HeldItem", gameScreen);

        var uiManager = New<UIManager>("UIManager", main);
        var gameUI = New<Control>("GameUI", uiManager);
        var woodMenu = New<UI_WoodMenu>("WoodMenu", gameUI);
        var woodFoldOut = New<FoldOutMenu>("WoodFoldOut", woodMenu);
        // Three wood buttons and two smoke buttons, the same counts as the wood and smoke items
        // given to GameScreen below.
        var woodButtons = new[] { New<Button>("Wood0", woodFoldOut), New<Button>("Wood1", woodFoldOut), New<Button>("Wood2", woodFoldOut) };
        var smokeMenu = New<UI_SmokeMenu>("SmokeMenu", gameUI);
        var smokeFoldOut = New<FoldOutMenu>("SmokeFoldOut", smokeMenu);
        var smokeButtons = new[] { New<Button>("Smoke0", smokeFoldOut), New<Button>("Smoke1", smokeFoldOut) };
        var flameButton = New<Button>("FlameButton", gameUI);
        var lighterButton = New<Button>("LighterButton", gameUI);
        var startDayButton = New<ButtonFadeCoroutine>("StartDayButton", gameUI);
        var endDayButton = New<ButtonFadeCoroutine>("EndDayButton", gameUI);
        var journal = New<FtueWindowManager>("Journal", gameUI);
        var pageCounter = New<Label>("PageCounter", journal);
        var journalText = New<Label>("JournalText", journal);
        var tickButton = New<Button>("TickButton", journal);
        var backButton = New<Button>("BackButton", journal);
        var fullScreenFade = New<FadeCoroutine>("FullScreenFade", uiManager);

        var mainMenu = New<MainMenu>("MainMenu", main);
        var menuPanel = New<Control>("MenuPanel", mainMenu);
        var startButton = New<Button>("StartButton", menuPanel);
        var optionsButton = New<Button>("OptionsButton", menuPanel);
        var quitButton = New<Button>("QuitButton", menuPanel);

        // Fields assigned directly are ones this class can reach; the rest go through Export,
        // which finds a member by its name in a string, private or not, so renaming such a member
        // means renaming the string here too.
        main.mainMenu = mainMenu;
        main.gameManager = gameManager;
        gameManager.uiManager = uiManager;
        gameManager.gameScreen = gameScreen;
        Export(gameManager, ("_onStartGameDelaySeconds", 1f), ("dayTimeLimitSeconds", 10f));

        gameScreen.firepit = firepit;
        gameScreen.playerHeldItem = heldItem;
        gameScreen.screenSlider = camera;
        Export(gameScreen, ("badWeather", badWeather), ("_holdableItems", new CR_HoldableItemDefs
        {
            woodItems = new[] { Item("twig", 1), Item("branch", 2), Item("log", 4) },
            smokeItems = new[] { Item("black powder", 0), Item("red powder", 0) },
            lighterItem = Item("lighter", 0),
        }));
        // The offsets are one screen width (1152) left and right and one screen height (648) up,
        // the 1152 by 648 that Viewport.GetVisibleRect reports.
        Export(camera, ("_leftPosition", new Vector2(-1152, 0)), ("_rightPosition", new Vector2(1152, 0)), ("_upPosition", new Vector2(0, -648)));
        firepit.flameNode2D = flame;
        firepit.smokeParticles = smoke;
        firepit.flameScaleLimit = new Vector2(2, 2);
        // lineMax lies 100 above lineMin, since y grows downward in Godot's 2D space.
        Export(flameCurve, ("line2d", flameLine), ("numberOfPoints", 10), ("lineMax", new Vector2(0, -100)), ("lineMin", Vector2.Zero));
        // Set before the next line because it passes clouds.Position as startPos, so startPos and
        // endPos share y -300 and lie 1500 apart in x.
        clouds.Position = new Vector2(-1500, -300);
        Export(badWeather, ("weatherTransform", clouds), ("startPos", clouds.Position), ("endPos", new Vector2(0, -300)), ("timerSecondsLimit", 2f));

        Export(uiManager, ("_woodMenu", woodMenu), ("_SmokeMenu", smokeMenu), ("_flameButton", flameButton),
            ("_startDayButton", startDayButton), ("_endDayButton", endDayButton), ("_fullScreenFade", fullScreenFade),
            ("_ftueWindowManager", journal), ("_gameUIParent", gameUI));
        woodMenu.foldOutMenu = woodFoldOut;
        Export(woodMenu, ("_buttons", woodButtons));
        smokeMenu.foldOutMenu = smokeFoldOut;
        Export(smokeMenu, ("_buttons", smokeButtons));
        // The two fold-outs mirror each other: wood opens LEFT and smoke RIGHT, each by 200 over
        // 0.5 seconds.
        Export(woodFoldOut, ("_foldoutDirection", FoldOutMenu.FoldoutDirection.LEFT), ("_foldoutDistanceFromStart", 200), ("_foldoutDurationSeconds", 0.5f));
        Export(smokeFoldOut, ("_foldoutDirection", FoldOutMenu.FoldoutDirection.RIGHT), ("_foldoutDistanceFromStart", 200), ("_foldoutDurationSeconds", 0.5f));
        // Each fold-out handles its own hover signals, so the text command hover WoodFoldOut or
        // leave SmokeFoldOut reaches that menu's handlers.
        foreach (FoldOutMenu foldOut in new[] { woodFoldOut, smokeFoldOut })
        {
            foldOut.MouseEntered += foldOut.OnMouseEntered;
            foldOut.MouseExited += foldOut.OnMouseExited;
        }
        lighterButton.ButtonDown += uiManager.OnLighterButtonDown;
        startDayButton.ButtonDown += uiManager.OnStartDayButtonDown;
        endDayButton.ButtonDown += uiManager.OnEndDayButtonDown;
        // Both day buttons fade out and in over 0.5 seconds, half the 1 second that the
        // full-screen fade gets below.
        foreach (ButtonFadeCoroutine button in new[] { startDayButton, endDayButton })
        {
            Export(button, ("fadeOutSpeedSeconds", 0.5f), ("fadeInSpeedSeconds", 0.5f));
        }
        Export(journal, ("pageCounter", pageCounter), ("ftueText", journalText));
        tickButton.ButtonDown += journal.OnTickButtonDown;
        backButton.ButtonDown += journal.OnBackButtonDown;
        Export(fullScreenFade, ("fadeOutSpeedSeconds", 1f), ("fadeInSpeedSeconds", 1f));
        // Alpha 0 replaces CanvasItem's default of 1, so the full-screen fade starts fully
        // transparent.
        fullScreenFade.Modulate = new Color(1, 1, 1, 0);

        // _fader is MenuPanel, the Control that holds the three menu buttons.
        Export(mainMenu, ("_fader", menuPanel), ("_startGameButton", startButton), ("_optionsButton", optionsButton),
            ("_quitButton", quitButton), ("_fadeOutTimeSeconds", 1f), ("_fadeInTimerSeconds", 1f));
        startButton.ButtonDown += mainMenu.OnStartButtonPressed;
        optionsButton.ButtonDown += mainMenu.OnOptionsButtonPressed;
        quitButton.ButtonDown += mainMenu.OnQuitButtonPressed;
        return main;
    }

    /// <summary>
    /// Names are given before AddChild so that the text commands, which look up the first node with
    /// a given name, can reach each node; a null parent leaves the node as the root of its subtree,
    /// as for Main.
    /// </summary>
    private static T New<T>(string name, Node parent) where T : Node, new()
    {
        var node = new T { Name = name };
        parent?.AddChild(node);
        return node;
    }

    /// <summary>
    /// Wraps each value in a Variant and sets it by name in list order; a name that matches no
    /// field or property anywhere in the target's class chain is passed over by Set without an
    /// error.
    /// </summary>
    private static void Export(GodotObject target, params (string Property, object Value)[] exports)
    {
        foreach (var (property, value) in exports)
        {
            target.Set(property, Variant.From(value));
        }
    }

    // Each item's sprite is a blank placeholder texture named after it: the game has no art here.
    private static HoldableItem Item(string id, int fuelValue) => new HoldableItem(id, new Texture2D { ResourceName = id }, fuelValue);
}
