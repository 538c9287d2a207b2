/*
 * Twelve forward presses stop at page 10 of 10, and eleven back presses stop at page 1, so the
 * page counter never leaves its range.
 */
using System.Linq;
using Godot;
using Xunit;

public class JournalTests
{
    [Fact]
    public void TickAndBackStopAtTheFirstAndLastPages()
    {
        var game = new Game();
        var counter = game.Get<Label>("PageCounter");
        var text = game.Get<Label>("JournalText");

        game.Play(Enumerable.Repeat("press TickButton", 12).ToArray());
        Assert.Equal("10 / 10", counter.Text);
        Assert.Equal("Thank you for playing!!!", text.Text);

        game.Play(Enumerable.Repeat("press BackButton", 11).ToArray());
        Assert.Equal("1 / 10", counter.Text);
        Assert.StartsWith("Welcome", text.Text);
    }
}
