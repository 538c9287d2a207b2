/*
 * Fades a Control up to full opacity and, if asked, back down to transparent. SetFadeOut stores an
 * optional delay before the first fade and a delay before the return fade. _Process counts down
 * the first delay, then raises alpha from 0 to 1 over fadeOutSpeedSeconds. It then counts down the
 * second delay and lowers alpha from 1 to 0 over fadeInSpeedSeconds. One timer serves both fades
 * and is reset between them.
 */
using Godot;

// Fades to black!
public partial class FadeCoroutine : Control
{
	private enum FadeState
	{
		IN,
		PAUSE,
		OUT,
		NONE,
	}
    
	private bool _doFadeOut = false;
	private float timerSeconds = 0f;
	[Export]
	private float fadeOutSpeedSeconds;

	private bool _doFadeIn = false;
	[Export]
	private float fadeInSpeedSeconds;

	/// <summary>
	/// The delay timers hold the seconds remaining and count down in _Process.
	/// </summary>
	private float _fadeOutDelayTimeSeconds = 0f;
	private float _fadeOutDelayTimer = 0f;
	
	private bool _doFadeInAfter = false;
	private float _fadeInAfterDelayTimeSeconds = 0f;
	private float _fadeInDelayTimer = 0f;
	
	public void SetFadeOut(float fadeOutDelayTimeSeconds, bool doFadeInAfter, float fadeInDelayTimeSeconds)
	{
		if (_doFadeOut)
			return;

		timerSeconds = 0f;
		
		_fadeOutDelayTimeSeconds = fadeOutDelayTimeSeconds;
		_fadeOutDelayTimer = _fadeOutDelayTimeSeconds;
		// A delay of zero or less starts the fade on the next frame, while a positive delay leaves
		// the start to _Process.
		_doFadeOut = _fadeOutDelayTimer <= 0;
		
		_doFadeInAfter = doFadeInAfter;
		_fadeInAfterDelayTimeSeconds = fadeInDelayTimeSeconds;
		_fadeInDelayTimer = _fadeInAfterDelayTimeSeconds;
	}

	public void SetOpacityInstant(float a){
		Modulate = new Color(Modulate.R, Modulate.G, Modulate.B, a);
	}
    
	public override void _Process(double delta)
	{
		// Tryna do the delay on the fade out
		if (_fadeOutDelayTimer > 0)
		{
			DebugLogSystem.Instance.Log("A", DebugLogSystem.LogGroup.GENERIC);
			_fadeOutDelayTimer -= (float)delta;
			if (_fadeOutDelayTimer <= 0)
			{
				_doFadeOut = true;
			}
		}
		else
		{

			if(_doFadeOut == false)
			{
			
			}
			else if(_doFadeOut == true && timerSeconds < fadeOutSpeedSeconds)
			{
				DebugLogSystem.Instance.Log("B", DebugLogSystem.LogGroup.GENERIC);
				timerSeconds += (float)delta;

				float modulateAlpha = Mathf.Lerp(0f, 1f, timerSeconds / fadeOutSpeedSeconds);
			
				Modulate = new Color(1, 1, 1, modulateAlpha);
			
				if(timerSeconds > fadeOutSpeedSeconds)
				{
					Modulate = new Color(1, 1, 1, 1);
					_doFadeOut = false;
				}
				return;
			}
			
			// While it is positive, the second delay counts down even without doFadeInAfter. Only
			// when doFadeInAfter is set does reaching zero switch to the fade-in and reset the
			// shared timer.
			if (_fadeInDelayTimer > 0 || _doFadeInAfter)
			{
				DebugLogSystem.Instance.Log("C", DebugLogSystem.LogGroup.GENERIC);
				_fadeInDelayTimer -= (float)delta;
				if (_fadeInDelayTimer <= 0 && _doFadeInAfter)
				{
					_doFadeOut = false;
					_doFadeIn = true;
					_doFadeInAfter = false;
					timerSeconds = 0f;
				}
			}
			else
			{
				if(_doFadeIn == false)
				{
					return;
				}
				else if(_doFadeIn == true && timerSeconds < fadeInSpeedSeconds)
				{
					DebugLogSystem.Instance.Log("D", DebugLogSystem.LogGroup.GENERIC);
					timerSeconds += (float)delta;

					// Example: with fadeInSpeedSeconds 1 and the timer at 0.25, alpha is Lerp(1,
					// 0, 0.25) = 0.75.
					float modulateAlpha = Mathf.Lerp(1f, 0f, timerSeconds / fadeInSpeedSeconds);
			
					Modulate = new Color(1, 1, 1, modulateAlpha);
			
					if(timerSeconds > fadeInSpeedSeconds)
					{
						Modulate = new Color(1, 1, 1, 0);
					}
				}
			}
			
		}

    }
}
