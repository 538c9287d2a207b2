/*
 * Loads the main scene into a SceneTree and indexes its nodes by name. Text commands are joined
 * into one line each and fed to the tree's run loop. Capture swaps the console writers so tests
 * can read what the game prints.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Godot;
using Xunit;

// The tests swap the console's writers to read the game's log.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The main scene as the example loads it, played through the engine stand-in's loop.
public sealed class Game
{
    public readonly SceneTree Tree = MainScene.Load();
    private readonly Dictionary<string, Node> _nodes = new Dictionary<string, Node>();

    /// <summary>
    /// A node whose name is already in the index replaces the earlier entry, so Get returns the
    /// last one listed.
    /// </summary>
    public Game() => Tree.Nodes().ForEach(node => _nodes[node.Name.ToString()] = node);

    /// <summary>
    /// An unknown name throws from the dictionary, and a node of another type fails the cast.
    /// </summary>
    public T Get<T>(string name) where T : Node => (T)_nodes[name];

    public Game Play(params string[] commands)
    {
        Tree.Run(new StringReader(string.Join('\n', commands)));
        return this;
    }

    /// <summary>
    /// Start presses the menu's start button and waits 1.2 seconds, the state most tests begin
    /// from.
    /// </summary>
    public Game Start() => Play("press StartButton", "wait 1.2");

    public static (string Output, string Error) Capture(Action action)
    {
        TextWriter output = Console.Out, error = Console.Error;
        var capturedOutput = new StringWriter();
        var capturedError = new StringWriter();
        Console.SetOut(capturedOutput);
        Console.SetError(capturedError);
        try
        {
            action();
        }
        finally
        {
            // The writers are restored in finally, so a throwing action does not leave the console
            // redirected.
            Console.SetOut(output);
            Console.SetError(error);
        }
        return (capturedOutput.ToString(), capturedError.ToString());
    }
}
