using Godot;
using System;

public partial class MainMenu : Control, ISynenoNode
{
	// Start  ================================================ Buttons  ================================================
	[ExportGroup("Main Menu Buttons")]
	[Export]
	private Button _startGameButton;
	[Export]
	private Button _optionsButton;
	[Export]
	private Button _quitButton;

	// Fading Rect
	[Export]
	private Control _fader;

	// Action to call when starting game
	public Action OnStartButtonEventHandler;
	[Export]
	private float _fadeOutTimeSeconds;
	private float _fadeOutTimer;
	private bool _fadingOut;
	[Export]
	private float _fadeInTimerSeconds;
	private float _fadeInTimer;
	private bool _fadingIn;

	private Control _child;

	// Callback to pass fade status on to canvas manager
	public Action<bool> onMainMenuFadedOutCallback;

	public void _ReadyGS()
	{
		_fadeOutTimer = _fadeOutTimeSeconds;
		_fadeInTimer = _fadeInTimerSeconds;
		_child = GetChild(0) as Control;
	}

	public void _ProcessGS(double delta)
	{
		if (_fadingOut)
		{
			FadeOutMainMenu(delta);
		}
		else if (_fadingIn)
		{
			FadeInMainMenu(delta);
		}
	}

	void FadeOutMainMenu(double delta)
	{
		_fadeOutTimer -= (float)delta;
		Color fadeColor = _fader.Modulate;
		fadeColor.A = Mathf.Lerp(0f, 1f, _fadeOutTimer / _fadeOutTimeSeconds);
		if (fadeColor.A <= 0f)
		{
			fadeColor.A = 0f;
			_fadingOut = false;
			_fadeOutTimer = _fadeOutTimeSeconds; // Reset for next time
			_fader.MouseFilter = MouseFilterEnum.Ignore; // Set to ignore mouse
			RemoveChild(_child); // Remove from screen to not interfere with game inputs
			onMainMenuFadedOutCallback(true);
		}
		_fader.Modulate = fadeColor;
	}

	void FadeInMainMenu(double delta)
	{
		_fadeInTimer -= (float)delta;
		Color fadeColor = _fader.Modulate;
		fadeColor.A = Mathf.Lerp(1f, 0f, _fadeInTimer / _fadeInTimerSeconds);
		if (fadeColor.A >= 1f)
		{
			fadeColor.A = 1f;
			_fadingIn = false;
			_fadeInTimer = _fadeInTimerSeconds; // Reset for next time
		}
		_fader.Modulate = fadeColor;
	}

	private void TriggerFadeOut()
	{
		_fadingOut = true;
		OnStartButtonEventHandler?.Invoke();
	}

	private void TriggerFadeIn()
	{

		onMainMenuFadedOutCallback(false);
		_fadingIn = true;
		_fader.MouseFilter = MouseFilterEnum.Stop;

		// Hide child for opening animation
		_child.Modulate = new Color(_child.Modulate, 0f);
		Utils.AddChildSafe(this, _child);

	}

	// Called from button callback
	public void OnStartButtonPressed()
	{
		TriggerFadeOut();
		SetButtonsEnabled(false);
	}

	public void OnOptionsButtonPressed()
	{
		DebugLogSystem.Instance.Log("Options button pressed, but no functionality is present", DebugLogSystem.LogGroup.DEBUG, DebugLogSystem.LogSeverity.ERROR);
	}

	public void OnQuitButtonPressed()
	{
		GetTree().Root.PropagateNotification((int)NotificationWMCloseRequest); // Called this way to ensure log is printed before app closes
		GetTree().Quit();
	}

	public void OnOpenMainMenu()
	{
		TriggerFadeIn();
		SetButtonsEnabled(true);
	}

	public void SetButtonsEnabled(bool enabled)
	{
		_startGameButton.Disabled = !enabled;
		_optionsButton.Disabled = !enabled;
		_quitButton.Disabled = !enabled;
	}
}
