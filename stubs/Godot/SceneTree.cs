// Stand-in for the Godot engine: the scene tree with its frame loop and input, and a text main
// loop that stands in for the game's window, reading one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Godot
{
    public class SceneTree
    {
        private const double FrameSeconds = 1.0 / 60;

        private bool _quitting;

        public SceneTree()
        {
            Root = new Window { Name = "root" };
            Root.SetTree(this);
        }

        public Window Root { get; }

        /// <summary>
        /// The exit code is ignored, and the loop only stops before reading the next command; Godot
        /// ends the process with that exit code.
        /// </summary>
        public void Quit(int exitCode = 0) => _quitting = true;

        // A frame: _Process on every node in the tree, parents before children, in child order.
        private void ProcessFrame(double delta) => ForEachNodeInTree(node => node._Process(delta));

        /// <summary>
        /// Every node gets the event, parents first; Godot goes from the last node back toward the
        /// root and stops once a node marks the event handled.
        /// </summary>
        private void PushInput(InputEvent @event) => ForEachNodeInTree(node => node._UnhandledInput(@event));

        // Skips a node that an earlier one took out of the tree during the same pass.
        private void ForEachNodeInTree(Action<Node> action)
        {
            foreach (Node node in Nodes().Where(node => node.GetTree() == this))
            {
                action(node);
            }
        }

        // Runs the commands read from the input until it ends or the game quits.
        public void Run(TextReader input)
        {
            string line;
            while (!_quitting && (line = input.ReadLine()) != null)
            {
                Execute(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
        }

        private void Execute(string[] words)
        {
            string argument = string.Join(' ', words.Skip(1));
            switch (words.FirstOrDefault())
            {
                case "press":
                    With<BaseButton>(argument, button => button.Click());
                    break;
                case "hover":
                    With<Control>(argument, control => control.Hover(true));
                    break;
                case "leave":
                    With<Control>(argument, control => control.Hover(false));
                    break;
                case "key" or "release" when Enum.TryParse(argument, out Key key):
                    PushInput(new InputEventKey { Keycode = key, Pressed = words[0] == "key" });
                    break;
                case "rightclick":
                    PushInput(new InputEventMouseButton { ButtonIndex = MouseButton.Right });
                    break;
                case "mouse" when words.Length == 3 && TryParse(words[1], out double x) && TryParse(words[2], out double y):
                    Root.WarpMouse(new Vector2((float)x, (float)y));
                    break;
                case "wait" when TryParse(argument, out double seconds):
                    // Each frame gets a fixed delta of 1/60 second, where Godot passes the time
                    // actually elapsed; wait 0.5 runs Math.Round(0.5 × 60) = 30 frames.
                    for (int frame = 0; frame < Math.Round(seconds / FrameSeconds); frame++)
                    {
                        ProcessFrame(FrameSeconds);
                    }
                    break;
                case "show":
                    Show(Root, 0);
                    break;
                default:
                    Console.WriteLine($"unknown command: {string.Join(' ', words)}");
                    break;
            }
        }

        internal List<Node> Nodes()
        {
            var nodes = new List<Node>();
            Root.Collect(nodes);
            return nodes;
        }

        private void With<T>(string name, Action<T> action) where T : Node
        {
            Node node = Nodes().FirstOrDefault(node => node.Name?.ToString() == name);
            if (node is T target)
            {
                action(target);
            }
            else
            {
                Console.WriteLine(node == null ? $"no node named {name} in the tree" : $"{name} is not a {typeof(T).Name}");
            }
        }

        private static bool TryParse(string text, out double value) =>
            double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

        private static void Show(Node node, int depth)
        {
            string line = $"{new string(' ', depth * 2)}{node.Name} ({node.GetType().Name})";
            if (node is Node2D node2D)
                line += $" position={node2D.Position} scale={node2D.Scale}";
            if (node is Control control)
                line += $" position={control.Position}";
            if (node is CanvasItem item)
                line += FormattableString.Invariant($" alpha={item.Modulate.A} visible={Lower(item.Visible)}");
            if (node is Label label)
                line += $" text=\"{label.Text}\"";
            if (node is Sprite2D { Texture: not null } sprite)
                line += $" texture={sprite.Texture.ResourceName}";
            if (node is CpuParticles2D particles)
                line += $" emitting={Lower(particles.Emitting)}";
            if (node is BaseButton button)
                line += $" disabled={Lower(button.Disabled)}";
            Console.WriteLine(line);
            foreach (Node child in node.Children)
            {
                Show(child, depth + 1);
            }
        }

        private static string Lower(bool value) => value ? "true" : "false";
    }
}
