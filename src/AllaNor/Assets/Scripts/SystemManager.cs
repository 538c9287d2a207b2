/*
 * Coordinates the top-level game objects by forwarding Godot's ready and per-frame callbacks to
 * the game manager and main menu through their _ReadyGS and _ProcessGS methods. It also connects
 * menu events to game actions and turns unhandled mouse and keyboard input into item drops, menu
 * opening and screen sliding. Every callback logs through DebugLogSystem.Instance, so that node
 * must be ready before this one.
 */
using Godot;

public partial class SystemManager : Node, ISynenoNode
{
    [Export]
    public MainMenu mainMenu;
    [Export]
    public GameManager gameManager;

    #region Node overrides
    public override void _Ready()
    {
        // These trace lines use the CALLSTACK group, which is muted by default, so they print only
        // if that group's flag is enabled.
        DebugLogSystem.Instance.Log("SystemManager - _Ready()", DebugLogSystem.LogGroup.CALLSTACK);
        _ReadyGS();
    }

    public override void _Process(double delta)
    {
        DebugLogSystem.Instance.Log("SystemManager - _Process()", DebugLogSystem.LogGroup.CALLSTACK);
        _ProcessGS(delta);
    }
    #endregion

    #region SyneNo overrides
    public virtual void _ReadyGS()
    {
        DebugLogSystem.Instance.Log("SystemManager - _ReadyGS()", DebugLogSystem.LogGroup.CALLSTACK);
        // The game manager is readied before the menu, and the menu's events are subscribed only
        // after both are ready.
        gameManager._ReadyGS();
        mainMenu._ReadyGS();
        mainMenu.OnStartButtonEventHandler += PreStartNewDay;
        // Both handlers receive the same bool from the fade-out callback. One uses it as the
        // visibility of the game UI and the other passes it to the firepit's flame scale.
        mainMenu.onMainMenuFadedOutCallback += (bool show) => gameManager.uiManager.ShowGameUI(show);
        mainMenu.onMainMenuFadedOutCallback += (bool setToZero) => gameManager.gameScreen.firepit.SetFlameScale(setToZero);
    }

    public virtual void _ProcessGS(double delta)
    {
        DebugLogSystem.Instance.Log("SystemManager - _Process()", DebugLogSystem.LogGroup.CALLSTACK);
        // Each frame the game manager advances before the menu, the same order used at ready.
        gameManager._ProcessGS(delta);
        mainMenu._ProcessGS(delta);
    }
    #endregion

    public override void _UnhandledInput(InputEvent @event)
    {
        // Any mouse button event is logged. A right button event drops the item whether it is a
        // press or a release, because Pressed is not checked.
        if (@event is InputEventMouseButton mouseEvent)
        {
            DebugLogSystem.Instance.Log("EventMouseButton");
            if (mouseEvent.ButtonIndex == MouseButton.Right)
            {
                DebugLogSystem.Instance.Log("RMB Pressed");
                gameManager.gameScreen.DropItem();
            }
        }
        if (@event is InputEventKey key)
        {
            switch (key.Keycode)
            {
                // Pressed is not checked, so both the press and the release of Escape call
                // OnOpenMainMenu.
                case Key.Escape: //ESC
                    mainMenu.OnOpenMainMenu();
                    break;
                case Key.A:
                case Key.Left:
                    // A key press starts a slide in that direction and the release sends NONE.
                    // Releasing one direction key therefore stops the slide even if another
                    // direction key is still held.
                    if (key.Pressed)
                        gameManager.gameScreen.screenSlider.Slide(Utils.LeftOrRight.LEFT);
                    else
                        gameManager.gameScreen.screenSlider.Slide(Utils.LeftOrRight.NONE);

                    break;
                case Key.D:
                case Key.Right:
                    if (key.Pressed)
                        gameManager.gameScreen.screenSlider.Slide(Utils.LeftOrRight.RIGHT);
                    else
                        gameManager.gameScreen.screenSlider.Slide(Utils.LeftOrRight.NONE);
                    break;
                // Only an upward slide is mapped, and no key is handled for sliding down.
                case Key.W:
                case Key.Up:
                    if (key.Pressed)
                        gameManager.gameScreen.screenSlider.Slide(Utils.LeftOrRight.UP);
                    else
                        gameManager.gameScreen.screenSlider.Slide(Utils.LeftOrRight.NONE);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Subscribed to the menu's start button during _ReadyGS, and it only forwards the call to the
    /// game manager.
    /// </summary>
    public void PreStartNewDay()
    {
        gameManager.PreStartNewDay();
    }
}
