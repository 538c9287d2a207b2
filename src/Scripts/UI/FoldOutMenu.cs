/*
 * Slides this control between a hidden position and the position it was placed at, driven by hover
 * state. _ReadyGS must run first: it records the placed position as the open end and moves the
 * control to a start point offset by the export distance. Each _ProcessGS frame then raises or
 * lowers a timer, depending on whether the mouse is over the control. The timer's fraction of the
 * duration picks the point between start and end. The timer stays within [0, duration).
 */
using Godot;
using Godot.Collections;

public partial class FoldOutMenu : Control
{
	public enum FoldoutDirection
	{
		LEFT = 0b00,
		RIGHT = 0b01,
		UP = 0b10,
		DOWN = 0b100
	}

	[Export]
	private FoldoutDirection _foldoutDirection;
	[Export]
	private int _foldoutDistanceFromStart;
	[Export]
	private float _foldoutDurationSeconds = 1;

	private Vector2 _startPosition;
	private Vector2 _endPosition;
	private bool _isMouseOver;

	private double _timerSeconds;

	public virtual void _ReadyGS()
	{
		_endPosition = Position;

		switch (_foldoutDirection)
		{
			case FoldoutDirection.LEFT:
				// For example, placed at (400, 50) with distance 100, LEFT starts at (300, 50).
				// Opening then moves the control rightward into place.
				_startPosition = new Vector2(_endPosition.X - _foldoutDistanceFromStart, _endPosition.Y);
				break;
			case FoldoutDirection.RIGHT:
				_startPosition = new Vector2(_endPosition.X + _foldoutDistanceFromStart, _endPosition.Y);
				break;
			case FoldoutDirection.DOWN:
				_startPosition = new Vector2(_endPosition.X, _endPosition.Y - _foldoutDistanceFromStart);
				break;
			case FoldoutDirection.UP:
				_startPosition = new Vector2(_endPosition.X, _endPosition.Y + _foldoutDistanceFromStart);
				break;
		}

		Position = _startPosition;
	}

	public virtual void _ProcessGS(double delta)
	{
		if (_isMouseOver)
		{
			// Near the end, the timer is not advanced: with duration 1, timer 0.98 and delta 0.05,
			// the control snaps to the end and the timer stays at 0.98. Closing then resumes from
			// that fraction.
			if (_timerSeconds + delta < _foldoutDurationSeconds)
			{
				_timerSeconds += delta;
				Position = Utils.Vector2Lerp(
					_startPosition,
					_endPosition,
					(float)(_timerSeconds / _foldoutDurationSeconds));
			}
			else
			{
				Position = _endPosition;
			}
		}
		else
		{
			// Counts the timer back down, so a close that starts part way through the opening
			// retraces the same path.
			if (_timerSeconds - delta > 0)
			{
				_timerSeconds -= delta;
				Position = Utils.Vector2Lerp(
					_startPosition,
					_endPosition,
					(float)(_timerSeconds / _foldoutDurationSeconds));
			}
			else
			{
				Position = _startPosition;
			}
		}
	}

	public void OnMouseEntered()
	{
		_isMouseOver = true;
	}

	public void OnMouseExited()
	{
		_isMouseOver = false;
	}
}
