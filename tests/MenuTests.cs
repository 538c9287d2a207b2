/*
 * Tests the main menu: the launch state, Start, Options, Quit and Escape. Each test builds a fresh
 * Game, presses a button or key, and then checks fades by alpha, buttons by Disabled, and the
 * panel by whether it is still in a tree.
 */
using System.IO;
using Godot;
using Xunit;

public class MenuTests
{
    private static readonly string[] MenuButtons = { "StartButton", "OptionsButton", "QuitButton" };

    [Fact]
    public void LaunchShowsTheJournalsFirstPageAndHidesTheGameUI()
    {
        var game = new Game();

        Assert.Equal("1 / 10", game.Get<Label>("PageCounter").Text);
        Assert.StartsWith("Welcome", game.Get<Label>("JournalText").Text);
        Assert.Equal(0, game.Get<Control>("GameUI").Modulate.A);
        Assert.Equal(0, game.Get<ButtonFadeCoroutine>("EndDayButton").Modulate.A);
    }

    [Fact]
    public void StartFadesTheMenuOutShowsTheGameUIAndPutsTheFlameOut()
    {
        var game = new Game().Play("press StartButton", "wait 0.5");
        var menuPanel = game.Get<Control>("MenuPanel");

        // Halfway through the fade the panel alpha is near 0.5, and every menu button is already
        // disabled.
        Assert.InRange(menuPanel.Modulate.A, 0.4f, 0.6f);
        Assert.All(MenuButtons, name => Assert.True(game.Get<Button>(name).Disabled));

        game.Play("wait 0.7");
        // By 1.2 seconds the panel has left the tree, so GetTree gives null, and the game UI is
        // fully shown.
        Assert.Null(menuPanel.GetTree());
        Assert.Equal(1, game.Get<Control>("GameUI").Modulate.A);
        Assert.Equal(Vector2.Zero, game.Get<Node2D>("Flame").Scale);
    }

    [Fact]
    public void OptionsOnlyLogsThatItHasNoFunction()
    {
        var game = new Game();

        // Options only pushes an error, and nothing on screen or in the button states changes.
        var (_, error) = Game.Capture(() => game.Play("press OptionsButton", "wait 0.5"));

        Assert.Contains("no functionality", error);
        Assert.Equal(1, game.Get<Control>("MenuPanel").Modulate.A);
        Assert.Equal(0, game.Get<Control>("GameUI").Modulate.A);
        Assert.All(MenuButtons, name => Assert.False(game.Get<Button>(name).Disabled));
    }

    [Fact]
    public void QuitEndsTheLoop()
    {
        var game = new Game();
        var input = new StringReader("press QuitButton\nwait 1");

        // The loop is run directly on a reader, so the line after the quit press is left unread,
        // which shows the loop stopped.
        game.Tree.Run(input);

        Assert.Equal("wait 1", input.ReadLine());
    }

    [Fact]
    public void EscapeAfterStartingBringsTheMenuBack()
    {
        var game = new Game().Start().Play("key Escape", "wait 0.5");
        var menuPanel = game.Get<Control>("MenuPanel");

        Assert.Equal(0, game.Get<Control>("GameUI").Modulate.A);
        // Escape undoes the start: the flame is back at full scale, the panel is back in the tree
        // and fading in, and its buttons work again.
        Assert.Equal(Vector2.One, game.Get<Node2D>("Flame").Scale);
        Assert.NotNull(menuPanel.GetTree());
        Assert.InRange(menuPanel.Modulate.A, 0.4f, 0.6f);
        Assert.All(MenuButtons, name => Assert.False(game.Get<Button>(name).Disabled));
    }
}
