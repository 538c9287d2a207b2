/*
 * Works like the smoke menu: each exported button raises WoodButtonPressedSignalEventHandler with
 * its array index. The fold-out menu is readied and ticked through the _ReadyGS and _ProcessGS
 * calls.
 */
using System;

using Godot;

using static Globals;

public partial class UI_WoodMenu : Control, ISynenoNode
{
    public Action<int> WoodButtonPressedSignalEventHandler;

    [Export]
    public FoldOutMenu foldOutMenu;
    [Export]
    private Button[] _buttons;

    public      virtual         void                    _ReadyGS                    ()
    {
        for (int i = 0; i < _buttons.Length; i++)
        {
            int capturedIndex = i;
            _buttons[i].ButtonDown += () => OnWoodButtonDown(capturedIndex);
        }

        foldOutMenu._ReadyGS();
    }
    public      virtual         void                    _ProcessGS                  (double delta)
    {
        foldOutMenu._ProcessGS(delta);
    }

    public                      void                    OnWoodButtonDown            (int index) 
    {
        DebugLogSystem.Instance.Log($"UI_WoodMenu, OnWoodButtonDown() - index: {index}", DebugLogSystem.LogGroup.UI, DebugLogSystem.LogSeverity.LOG);

        // Called directly, so a subscriber, such as the lambda UIManager attaches in its _ReadyGS,
        // must be in place before any button is pressed.
        WoodButtonPressedSignalEventHandler(index);
    }
}
