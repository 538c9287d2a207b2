// Stand-in for the Godot engine: the input events and keys that the game's scripts read.
namespace Godot
{
    public enum Key { Escape, A, D, W, Left, Right, Up }

    public enum MouseButton { Left, Right }

    public class InputEvent : Resource { }

    public class InputEventKey : InputEvent
    {
        public Key Keycode { get; set; }
        public bool Pressed { get; set; }
    }

    public class InputEventMouseButton : InputEvent
    {
        public MouseButton ButtonIndex { get; set; }
    }
}
