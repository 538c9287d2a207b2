/*
 * Runs one day of play: _ReadyGS readies the UI manager, routes its button events to game screen
 * actions and then readies the game screen. _ProcessGS forwards each tick to both and advances a
 * day timer, while PreStartNewDay, StartNewDay and EndDay set the day state and the screen's
 * process delay.
 */
using Godot;

public partial class GameManager : Node, ISynenoNode
{
    public enum DayState
    {
        NOT_STARTED,
        STARTED,
        ENDED
    }

    [Export]
    public UIManager uiManager;
    [Export]
    public GameScreen gameScreen;

    DayState _dayState;
    int _dayNumber = 0;
    [Export]
    float _onStartGameDelaySeconds;
    [Export]
    float dayTimeLimitSeconds = 0;
    float dayTimerSeconds = 0;

    public virtual void _ReadyGS()
    {
        DebugLogSystem.Instance.Log($"GameManager _ReadyGS()", DebugLogSystem.LogGroup.CALLSTACK);

        uiManager._ReadyGS();
        uiManager.onWoodButtonDownSignalEventHandler += index => OnWoodButtonDownCallback(index);
        uiManager.onSmokeButtonDownSignalEventHandler += index => OnSmokeButtonDownCallback(index);
        uiManager.onFlameButtonDownEventHandler += () => OnFlameButtonDownCallback();
        uiManager.onLighterButtonDownEventHandler += () => OnLighterButtonDownCallback();
        uiManager.onStartDayButtonDownEventHandler += StartNewDay;
        uiManager.onEndDayButtonDownEventHandler += EndDay;

        gameScreen._ReadyGS();
    }

    public virtual void _ProcessGS(double delta)
    {
        DebugLogSystem.Instance.Log($"GameManager _ProcessGS()", DebugLogSystem.LogGroup.CALLSTACK);
        uiManager._ProcessGS(delta);
        gameScreen._ProcessGS(delta);

        // Only STARTED advances the timer, so NOT_STARTED and ENDED leave it where it is.
        switch (_dayState)
        {
            case DayState.STARTED:
                // The timer starts counting at StartNewDay, while the start delay is still
                // running, so both thresholds add that delay to the day limit.
                dayTimerSeconds += (float)delta;

                // With a limit of 50 s and a delay of 10 s, bad weather is triggered from 36 s on,
                // on every tick past that point rather than once.
                if (dayTimerSeconds >= (dayTimeLimitSeconds + _onStartGameDelaySeconds) * 0.6f)
                {
                    gameScreen.TriggerBadWeather();
                }

                // In the same example the end-day button is shown from 60 s, again on each tick
                // until EndDay changes the state.
                if (dayTimerSeconds >= dayTimeLimitSeconds + _onStartGameDelaySeconds)
                {
                    uiManager.ShowEndDayButton();
                }
                break;
        }
    }

    //Signal Functions
    private void OnWoodButtonDownCallback(int index)
    {
        DebugLogSystem.Instance.Log($"GameManager, OnWoodButtonDown() - index: {index}", DebugLogSystem.LogGroup.UI);
        gameScreen.PickupWood(index);
    }

    void OnSmokeButtonDownCallback(int index)
    {
        DebugLogSystem.Instance.Log($"GameManager, OnSmokeButtonDown() - index: {index}", DebugLogSystem.LogGroup.UI);
        gameScreen.PickupSmoke(index);
    }

    void OnFlameButtonDownCallback()
    {
        gameScreen.TryAddItemToFlame();
    }

    void OnLighterButtonDownCallback()
    {
        gameScreen.PickupLighter();
    }

    public void SetProcessDelay(float delayTimeSeconds)
    {
        gameScreen.SetProcessDelay(delayTimeSeconds);
    }

    public void PreStartNewDay()
    {
        _dayNumber++;
        _dayState = DayState.NOT_STARTED;
        // Passes float.MaxValue as the game screen's process delay until StartNewDay replaces it
        // with the start delay.
        SetProcessDelay(float.MaxValue);
    }

    public void StartNewDay()
    {
        _dayState = DayState.STARTED;
        dayTimerSeconds = 0;
        SetProcessDelay(_onStartGameDelaySeconds);
    }

    public void EndDay()
    {
        // Stops the timer, and the elapsed value stays until the next StartNewDay resets it.
        _dayState = DayState.ENDED;
    }
}
