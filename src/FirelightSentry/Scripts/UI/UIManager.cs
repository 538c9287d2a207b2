/*
 * Sits between the button widgets and game logic. Presses on the wood menu, the smoke menu and the
 * flame button are forwarded as calls to the public Action fields, which other code assigns.
 * _ReadyGS must run once the exported nodes are set: it readies both menus and the FTUE window
 * manager, subscribes to their events and hides the end-day button. _ProcessGS passes the frame
 * delta to both menus, while the day buttons and the full-screen overlay are driven through fade
 * helpers.
 */
using Godot;
using System;
using static Globals;

public partial class UIManager : Control, ISynenoNode
{
    /// <summary>
    /// Each Action is called directly when its button fires, so it must be assigned before that
    /// input arrives or the call throws.
    /// </summary>
    public Action<int>    onWoodButtonDownSignalEventHandler;
    public Action<int>    onSmokeButtonDownSignalEventHandler;
    public Action         onFlameButtonDownEventHandler;
    public Action         onLighterButtonDownEventHandler;
    public Action         onStartDayButtonDownEventHandler;
    public Action         onEndDayButtonDownEventHandler;

    [Export] 
    private UI_WoodMenu _woodMenu;

    [Export]
    private UI_SmokeMenu _SmokeMenu;

    [Export]
    private Button _flameButton;

    [Export]
    private ButtonFadeCoroutine _startDayButton;

    [Export]
    private ButtonFadeCoroutine _endDayButton;

    [Export]
    private FadeCoroutine _fullScreenFade;

    [Export]
    private FtueWindowManager _ftueWindowManager;

    [Export]
    private Control _gameUIParent;

    public      override        void            _Ready                      ()
    {
        // The game UI is fully transparent as soon as the node is ready, before _ReadyGS runs.
        ShowGameUI(false);
    }

    public      virtual         void            _ReadyGS                    ()
    {
        _woodMenu._ReadyGS();
        // Menu events are routed through this class's handlers, which pass the same index on to
        // the public Actions.
        _woodMenu.WoodButtonPressedSignalEventHandler += (int index) => OnWoodButtonDown(index);

        _SmokeMenu._ReadyGS();
        _SmokeMenu.smokeButtonPressedSignalEventHandler += (int index) => OnSmokeButtonDown(index);

        _flameButton.ButtonDown                         += () => OnFlameButtonDown();

        // The end-day button starts invisible, and ShowEndDayButton later fades it in.
        _endDayButton.SetOpacityInstant(0);
        _ftueWindowManager._ReadyGS();

        ShowGameUI(false);
    }

    public      virtual         void            _ProcessGS                  (double delta)
    {
        _woodMenu._ProcessGS(delta);
        _SmokeMenu._ProcessGS(delta);
    }

    public                      void            OnWoodButtonDown            (int index) 
    {
        DebugLogSystem.Instance.Log($"UIManager, OnWoodMenuUpdated() - index: {index}", DebugLogSystem.LogGroup.UI, DebugLogSystem.LogSeverity.LOG);

        onWoodButtonDownSignalEventHandler(index);
    }
    public                      void            OnSmokeButtonDown           (int index) 
    {
        onSmokeButtonDownSignalEventHandler(index);
    }
    public                      void            OnFlameButtonDown           () 
    {
        onFlameButtonDownEventHandler();
    }
    public                      void            OnLighterButtonDown         () 
    {
        onLighterButtonDownEventHandler();
    }

    public                      void            OnStartDayButtonDown        ()              
    {
        _startDayButton.SetFadeOut(true, true);
        onStartDayButtonDownEventHandler();
    }
    public                      void            OnEndDayButtonDown          ()              
    {
        _endDayButton.SetFadeOut(true, true);
        onEndDayButtonDownEventHandler();

        // Ending the day also fades the whole screen out, after the handler has run.
        DoFullScreenFadeOut();
    }

    public                      void            ShowEndDayButton            ()              => _endDayButton.SetFadeIn(true, false);

    public                      void            DoFullScreenFadeOut         ()              => _fullScreenFade.SetFadeOut(1, true, 1);

    /// <summary>
    /// Only the alpha changes, and Modulate also applies to child controls, so at 0 the whole
    /// subtree is invisible but stays in the tree.
    /// </summary>
    public                      void            ShowGameUI                  (bool show)     => _gameUIParent.Modulate = new Color(1,1,1, show ? 1 : 0);
}
