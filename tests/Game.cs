using System.Collections.Generic;
using System.IO;
using Godot;

// The main scene as the example loads it, played through the engine stand-in's loop.
public sealed class Game
{
    public readonly SceneTree Tree = MainScene.Load();
    private readonly Dictionary<string, Node> _nodes = new Dictionary<string, Node>();

    public Game()
    {
        var nodes = new List<Node>();
        Tree.Root.Collect(nodes);
        nodes.ForEach(node => _nodes[node.Name.ToString()] = node);
    }

    public T Get<T>(string name) where T : Node => (T)_nodes[name];

    public Game Play(params string[] commands)
    {
        Tree.Run(new StringReader(string.Join('\n', commands)));
        return this;
    }

    public Game Start() => Play("press StartButton", "wait 1.2");
}
