/*
 * Fades a button's opacity by driving the alpha of Modulate from _Process. SetFadeOut or SetFadeIn
 * starts a fade, sets Disabled and resets the shared timer. Each frame then advances the timer and
 * lerps alpha. Fade-out is checked first and returns early, so a fade-in waits until the fade-out
 * finishes.
 */
using Godot;

// fades!
public partial class ButtonFadeCoroutine : BaseButton
{
	private bool _doFadeOut = false;
	/// <summary>
	/// Both fades use this timer, so starting one fade restarts the progress of the other.
	/// </summary>
	private float timerSeconds = 0f;
	[Export]
	private float fadeOutSpeedSeconds;

	private bool _doFadeIn = false;
	[Export]
	private float fadeInSpeedSeconds;

	public void SetFadeOut(bool doFade, bool disableInteractability = true)
	{
		if (_doFadeOut)
			return;
		
		_doFadeOut = doFade;
		Disabled = disableInteractability;
		timerSeconds = 0f;
	}

	public void SetFadeIn(bool doFade, bool disableInteractability = false)
	{
		if (_doFadeIn)
			return;
		
		_doFadeIn = doFade;
		Disabled = disableInteractability;
		
		timerSeconds = 0f;
	}

	public void SetOpacityInstant(float a){
		Modulate = new Color(Modulate.R, Modulate.G, Modulate.B, a);
	}
    
	public override void _Process(double delta)
	{
		if(_doFadeOut == false)
		{
			
		}
		else if(_doFadeOut == true && timerSeconds < fadeOutSpeedSeconds)
		{
			timerSeconds += (float)delta;

			// Example: with fadeOutSpeedSeconds 2, after 0.5 s the alpha is Lerp(1, 0, 0.25) =
			// 0.75.
			float modulateAlpha = Mathf.Lerp(1f, 0f, timerSeconds / fadeOutSpeedSeconds);
			
			Modulate = new Color(1, 1, 1, modulateAlpha);
			
			if(timerSeconds > fadeOutSpeedSeconds)
			{
				Modulate = new Color(1, 1, 1, 0);
				_doFadeOut = false;
			}
			return;
		}

		if(_doFadeIn == false)
		{
			
		}
		else if(_doFadeIn == true && timerSeconds < fadeInSpeedSeconds)
		{
			timerSeconds += (float)delta;

			float modulateAlpha = Mathf.Lerp(0f, 1f, timerSeconds / fadeInSpeedSeconds);
			
			Modulate = new Color(1, 1, 1, modulateAlpha);
			
			if(timerSeconds > fadeInSpeedSeconds)
			{
				Modulate = new Color(1, 1, 1, 1f);
				_doFadeIn = false;
			}
		}
    }
}
