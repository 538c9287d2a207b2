/*
 * Shows first-time-user pages taken from FTUEManager.Instance.ftueStrings. Each page displays its
 * Item2 text and a "current / total" counter. The tick and back buttons step the page index, which
 * is clamped to the list bounds.
 */
using Godot;
using Godot.Collections;
using System;

public partial class FtueWindowManager : Node, ISynenoNode
{
	public Action onTickButtonDownEventHandler;

	[Export]
	private Label pageCounter;

	private int currentTextIndex;

	[Export]
	private Label ftueText;


	public virtual void _ReadyGS()
	{
		// Reads index 0 directly, so the list must hold at least one entry when this runs.
		ftueText.Text = FTUEManager.Instance.ftueStrings[0].Item2;
		pageCounter.Text = $"{currentTextIndex + 1} / {FTUEManager.Instance.ftueStrings.Count}";
	}

	public virtual void _ProcessGS(double delta)
	{

	}

	public void OnTickButtonDown()
	{
		currentTextIndex += 1;
		// Clamps at the last page. For example, with 3 pages, index 2 goes to 3 and is set back to
		// 2, so the last page is shown again.
		if (currentTextIndex >= FTUEManager.Instance.ftueStrings.Count) currentTextIndex = FTUEManager.Instance.ftueStrings.Count - 1;

		pageCounter.Text = $"{currentTextIndex + 1} / {FTUEManager.Instance.ftueStrings.Count}";
		ftueText.Text = FTUEManager.Instance.ftueStrings[currentTextIndex].Item2;
	}

	public void OnBackButtonDown()
	{
		currentTextIndex -= 1;
		if (currentTextIndex <= 0) currentTextIndex = 0;

		pageCounter.Text = $"{currentTextIndex + 1} / {FTUEManager.Instance.ftueStrings.Count}";
		ftueText.Text = FTUEManager.Instance.ftueStrings[currentTextIndex].Item2;
	}
}
