/*
 * Tests the fire and the held item: what picking up shows, how each item changes the flame or the
 * smoke, how the flame burns down during a day, and how a right-click empties the hand. Flame size
 * is read from the Flame node's scale.
 */
using System.Linq;
using Godot;
using Xunit;

public class FireTests
{
    /// <summary>
    /// Each pickup button is paired with the resource name of the texture it should put in the
    /// hand.
    /// </summary>
    [Theory]
    [InlineData("Wood2", "log")]
    [InlineData("Smoke1", "red powder")]
    [InlineData("LighterButton", "lighter")]
    public void PickingUpAnItemHoldsItsTexture(string button, string texture)
    {
        var game = new Game().Start().Play($"press {button}");
        var heldItem = game.Get<PlayerHeldItem>("HeldItem");

        Assert.True(heldItem.Visible);
        Assert.Equal(texture, heldItem.Texture.ResourceName);
    }

    [Fact]
    public void TheHeldItemLightsFeedsOrSmokesTheFire()
    {
        var game = new Game().Start().Play("press LighterButton", "press FlameButton");
        var flame = game.Get<Node2D>("Flame");
        var smoke = game.Get<CpuParticles2D>("Smoke");
        Assert.Equal(Vector2.One * 0.5f, flame.Scale);

        game.Play("press Wood2", "press FlameButton");
        // One log grows the flame from (0.5, 0.5) to (0.7, 0.9), that is 0.2 on X and 0.4 on Y.
        Assert.Equal(new Vector2(0.7f, 0.9f), flame.Scale);

        game.Play(Enumerable.Repeat("press FlameButton", 8).ToArray());
        // Eight more feeds would give 0.7 + 8 × 0.2 = 2.3 on X, yet the scale reads (2, 2). Growth
        // therefore stops at 2 on each axis.
        Assert.Equal(new Vector2(2, 2), flame.Scale);

        Assert.False(smoke.Emitting);
        // The smoke stays off until Smoke0 is fed to the fire.
        game.Play("press Smoke0", "press FlameButton");
        Assert.True(smoke.Emitting);
    }

    [Fact]
    public void TheFireBurnsDownToZeroAndItsSmokeStopsBelowTheThreshold()
    {
        var game = new Game().Start().Play("press LighterButton", "press FlameButton", "press Smoke0", "press FlameButton",
            "press StartDayButton", "wait 1.5");
        var flame = game.Get<Node2D>("Flame");
        var smoke = game.Get<CpuParticles2D>("Smoke");
        // After 0.5 seconds of burning, X has fallen by about 0.015. That fits a loss of about
        // 0.03 per second: 0.5 - 0.03 × 10.3 ≈ 0.19 at the next check.
        Assert.InRange(flame.Scale.X, 0.484f, 0.486f);
        Assert.True(smoke.Emitting);

        game.Play("wait 9.8");
        Assert.InRange(flame.Scale.X, 0.18f, 0.2f);
        // Y is already zero while X is not, so the two axes burn down at different rates. By this
        // point the smoke has stopped.
        Assert.Equal(0, flame.Scale.Y);
        Assert.False(smoke.Emitting);

        game.Play("wait 8");
        // By 19.3 seconds both axes have reached zero and stay there rather than going negative.
        Assert.Equal(Vector2.Zero, flame.Scale);
    }

    [Fact]
    public void ARightClickDropsTheHeldItem()
    {
        // The right-click empties the hand, so pressing the flame does nothing and the flame stays
        // at zero, as the start left it.
        var game = new Game().Start().Play("press LighterButton", "rightclick", "press FlameButton");

        Assert.False(game.Get<PlayerHeldItem>("HeldItem").Visible);
        Assert.Equal(Vector2.Zero, game.Get<Node2D>("Flame").Scale);
    }
}
