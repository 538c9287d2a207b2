// Stand-in for the Godot engine: the node tree and the node classes that the game's scripts use.
using System;
using System.Collections.Generic;

namespace Godot
{
    public class Node : GodotObject
    {
        public const long NotificationWMCloseRequest = 1006;

        private readonly List<Node> _children = new List<Node>();
        private Node _parent;
        private SceneTree _tree;
        private bool _isReady;

        public StringName Name { get; set; }

        internal IReadOnlyList<Node> Children => _children;

        /// <summary>
        /// Godot refuses a node that already has a parent and renames a child whose name a sibling
        /// already holds; this stub does neither.
        /// </summary>
        public void AddChild(Node node)
        {
            node._parent = this;
            _children.Add(node);
            if (_tree != null)
            {
                node.SetTree(_tree);
                node.Ready();
            }
        }

        public void RemoveChild(Node node)
        {
            if (_children.Remove(node))
            {
                node._parent = null;
                node.SetTree(null);
            }
        }

        /// <summary>
        /// A negative index throws here, where Godot counts it back from the last child.
        /// </summary>
        public Node GetChild(int idx) => _children[idx];
        public Node GetParent() => _parent;
        public SceneTree GetTree() => _tree;
        /// <summary>
        /// Returns the tree's root here, where Godot returns the nearest Viewport above the node.
        /// </summary>
        public Viewport GetViewport() => _tree?.Root;

        public void PropagateNotification(int what)
        {
            _Notification(what);
            foreach (Node child in _children.ToArray())
            {
                child.PropagateNotification(what);
            }
        }

        public virtual void _Ready() { }
        public virtual void _Process(double delta) { }
        public virtual void _UnhandledInput(InputEvent @event) { }
        public virtual void _Notification(int what) { }

        // The node and all below it, parents before children, in child order.
        internal void Collect(List<Node> into)
        {
            into.Add(this);
            foreach (Node child in _children)
            {
                child.Collect(into);
            }
        }

        internal void SetTree(SceneTree tree)
        {
            _tree = tree;
            foreach (Node child in _children)
            {
                child.SetTree(tree);
            }
        }

        // Each node's _Ready runs once, children before parents.
        private void Ready()
        {
            foreach (Node child in _children.ToArray())
            {
                child.Ready();
            }
            if (!_isReady)
            {
                _isReady = true;
                _Ready();
            }
        }
    }

    public class Viewport : Node
    {
        private Vector2 _mousePosition;

        public Vector2 GetMousePosition() => _mousePosition;
        public void WarpMouse(Vector2 position) => _mousePosition = position;
        /// <summary>
        /// A fixed 1152 by 648 here, where Godot reports the viewport's actual visible size.
        /// </summary>
        public Rect2 GetVisibleRect() => new Rect2 { Size = new Vector2(1152, 648) };
    }

    public class Window : Viewport { }

    public class CanvasItem : Node
    {
        public bool Visible { get; set; } = true;
        public Color Modulate { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Node2D : CanvasItem
    {
        public Vector2 Position { get; set; }
        public Vector2 Scale { get; set; } = Vector2.One;

        public Vector2 GlobalPosition
        {
            // Only the parents' positions add up here; Godot also applies their rotation, scale
            // and skew.
            get => GetParent() is Node2D parent ? parent.GlobalPosition + Position : Position;
            set => Position = GetParent() is Node2D parent ? value - parent.GlobalPosition : value;
        }
    }

    public class Control : CanvasItem
    {
        public enum MouseFilterEnum { Stop, Pass, Ignore }

        public Vector2 Position { get; set; }
        public MouseFilterEnum MouseFilter { get; set; }

        public event Action MouseEntered;
        public event Action MouseExited;

        internal void Hover(bool entered) => (entered ? MouseEntered : MouseExited)?.Invoke();
    }

    public class BaseButton : Control
    {
        public bool Disabled { get; set; }

        public event Action ButtonDown;

        // A click reaches a button that is in the tree and not disabled.
        internal void Click()
        {
            if (GetTree() != null && !Disabled)
            {
                ButtonDown?.Invoke();
            }
        }
    }

    public class Button : BaseButton { }

    public class Label : Control
    {
        public string Text { get; set; } = "";
    }

    public class Sprite2D : Node2D
    {
        public Texture2D Texture { get; set; }
    }

    public class Camera2D : Node2D { }

    public class CpuParticles2D : Node2D
    {
        public bool Emitting { get; set; } = true;
        public double Preprocess { get; set; }
    }

    public class Line2D : Node2D
    {
        private Vector2[] _points = Array.Empty<Vector2>();

        public Vector2[] Points
        {
            get => (Vector2[])_points.Clone();
            set => _points = (Vector2[])value.Clone();
        }

        public void SetPointPosition(int index, Vector2 position) => _points[index] = position;
    }

    public class Resource : GodotObject
    {
        public string ResourceName { get; set; } = "";
    }

    public class Texture2D : Resource { }

    public class RandomNumberGenerator : GodotObject
    {
        private readonly Random _random = new Random();

        public float RandfRange(float from, float to) => from + (float)_random.NextDouble() * (to - from);
    }
}
