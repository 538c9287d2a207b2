/*
 * Tests that input moves things on screen. Each test builds the main scene through Game and drives
 * it with scripted key, hover, mouse and wait commands. It then reads node positions back after a
 * set time. The expected numbers therefore fix the scripts' speeds and distances.
 */
using Godot;
using Xunit;

public class ControlsTests
{
    [Fact]
    public void HeldKeysSlideTheCameraAndReleasingBringsItBack()
    {
        // The camera is checked only after the game start and the day start have both run.
        var game = new Game().Start().Play("press StartDayButton", "wait 1.1");
        var camera = game.Get<ScreenSlider>("Camera");

        // Each key is paired with the full offset it slides to: 1152 left or right, or 648 up. The
        // check after a tenth of a second means the slide reaches its end by then.
        foreach (var (key, position) in new[] { ("A", new Vector2(-1152, 0)), ("Right", new Vector2(1152, 0)), ("W", new Vector2(0, -648)) })
        {
            game.Play($"key {key}", "wait 0.1");
            Assert.Equal(position, camera.Position);

            game.Play($"release {key}", "wait 0.1");
            Assert.Equal(Vector2.Zero, camera.Position);
        }
    }

    [Fact]
    public void HoveringAFoldOutMenuSlidesItOutAndLeavingSlidesItBack()
    {
        var game = new Game().Play("hover WoodFoldOut", "wait 0.25");
        var foldOut = game.Get<FoldOutMenu>("WoodFoldOut");
        // A quarter second into the hover, the menu is still partway from -200 toward zero, so
        // only a range is checked.
        Assert.InRange(foldOut.Position.X, -110, -90);

        game.Play("wait 0.3");
        Assert.Equal(Vector2.Zero, foldOut.Position);

        game.Play("leave WoodFoldOut", "wait 0.6");
        // Leaving takes it back to its start, 200 to the left.
        Assert.Equal(new Vector2(-200, 0), foldOut.Position);
    }

    [Fact]
    public void FoldOutMenusStartTheirDistanceAwayOnTheSideTheyFoldOutFrom()
    {
        foreach (var (direction, start) in new[]
        {
            (FoldOutMenu.FoldoutDirection.LEFT, new Vector2(-200, 0)),
            (FoldOutMenu.FoldoutDirection.RIGHT, new Vector2(200, 0)),
            (FoldOutMenu.FoldoutDirection.UP, new Vector2(0, 200)),
            (FoldOutMenu.FoldoutDirection.DOWN, new Vector2(0, -200)),
        })
        {
            var menu = new FoldOutMenu();
            // The exported fields are written by name, and _ReadyGS is then called by hand,
            // because this menu is never added to a tree.
            menu.Set("_foldoutDirection", Variant.From(direction));
            menu.Set("_foldoutDistanceFromStart", Variant.From(200));
            menu._ReadyGS();
            Assert.Equal(start, menu.Position);
        }
    }

    [Fact]
    public void TheHeldItemFollowsTheMouse()
    {
        var game = new Game().Play("mouse 600 400", "wait 0.1");

        // A pointer at (600, 400) puts the item at (24, 76). That is the pointer less (576, 324),
        // which is half the 1152 by 648 span the camera test uses.
        Assert.Equal(new Vector2(24, 76), game.Get<PlayerHeldItem>("HeldItem").Position);
    }

    [Fact]
    public void TheFlamesCurveMovesFromFrameToFrame()
    {
        var game = new Game().Play("wait 0.1");
        var line = game.Get<Line2D>("FlameLine");
        var before = line.Points;

        game.Play("wait 0.1");

        // Assert.NotEqual compares the ten points one by one with the earlier read.
        Assert.Equal(10, before.Length);
        Assert.NotEqual(before, line.Points);
    }
}
