/*
 * Turns presses on an exported array of buttons into one event carrying the pressed button's
 * index. _ReadyGS wires the buttons and readies the fold-out menu, and _ProcessGS forwards frame
 * time to that menu.
 */
using System;

using Godot;

using static Globals;

public partial class UI_SmokeMenu : Control, ISynenoNode
{
    public Action<int> smokeButtonPressedSignalEventHandler;

    [Export]
    public FoldOutMenu foldOutMenu;
    [Export]
    private Button[] _buttons;

    public      virtual         void                    _ReadyGS                    ()
    {
        for (int i = 0; i < _buttons.Length; i++)
        {
            // The per-iteration copy is needed because otherwise the lambdas would share i and all
            // report _buttons.Length. With three buttons, pressing the second raises index 1.
            int capturedIndex = i;
            _buttons[i].ButtonDown += () => OnSmokeButtonDown(capturedIndex);
        }

        foldOutMenu._ReadyGS();
    }
    public      virtual         void                    _ProcessGS                  (double delta)
    {
        foldOutMenu._ProcessGS(delta);
    }

    public                      void                    OnSmokeButtonDown           (int index) 
    {
        DebugLogSystem.Instance.Log($"UI_SmokeMenu, OnSmokeButtonDown() - index: {index}", DebugLogSystem.LogGroup.UI, DebugLogSystem.LogSeverity.LOG);

        smokeButtonPressedSignalEventHandler(index);
    }
}
