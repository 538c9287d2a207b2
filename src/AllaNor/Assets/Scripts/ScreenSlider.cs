/*
 * Places the camera at one of three exported positions, or at its starting position, by the
 * direction last given to Slide; _ProcessGS reapplies that choice every frame, snapping without
 * interpolation.
 */
using Godot;

public partial class ScreenSlider : Camera2D, ISynenoNode
{
    float _timer = 0f;

    [Export] float _slideTimeSeconds;
    private Utils.LeftOrRight _slidingDirection;
    private Vector2 originalPosition;
    [Export] Vector2 _leftPosition;
    [Export] Vector2 _rightPosition;
    [Export] Vector2 _upPosition;
    
    public virtual void _ReadyGS()
    {
        // Must run before _ProcessGS, since until then originalPosition is Vector2.Zero and the
        // NONE case would move the camera there.
        originalPosition = Position;
        _slidingDirection = Utils.LeftOrRight.NONE;
    }
    
    public virtual void _ProcessGS(double delta)
    {
        _timer += (float)delta;

        switch (_slidingDirection)
        {
            case Utils.LeftOrRight.LEFT:
                Position = _leftPosition;
                break;
            case Utils.LeftOrRight.RIGHT:
                Position = _rightPosition;
                break;
            case Utils.LeftOrRight.UP:
                Position = _upPosition;
                break;
            case Utils.LeftOrRight.NONE:
                Position = originalPosition;
                break;
        }
    }

    public void Slide(Utils.LeftOrRight slideDir)
    {
        // Only stores the direction; the camera moves on the next _ProcessGS call.
        _slidingDirection = slideDir;
    }
}
