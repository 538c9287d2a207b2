/*
 * Starts hidden, then each frame follows the mouse, offset by half the visible viewport size.
 */
using Godot;

public partial class PlayerHeldItem : Sprite2D, ISynenoNode
{
    public virtual void _ReadyGS()
    {
        Visible = false;
    }

    public virtual void _ProcessGS(double delta)
    {
        GlobalPosition = (GetViewport().GetMousePosition()) - (GetViewport().GetVisibleRect().Size / 2);
    }
}
