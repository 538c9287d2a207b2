/*
 * Tests the timing of the day cycle: the burn delay, the cloud movement, the end-of-day button and
 * the full-screen fade. Each test starts the game, presses StartDayButton and reads values at
 * waits placed just before and just after a threshold.
 */
using Godot;
using Xunit;

public class DayTests
{
    [Fact]
    public void TheFireBurnsDownOnlyAfterTheDaysStartDelay()
    {
        var game = new Game().Start().Play("press LighterButton", "press FlameButton", "wait 1");
        var flame = game.Get<Node2D>("Flame");
        // Lighting the fire sets the flame to half scale.
        Assert.Equal(Vector2.One * 0.5f, flame.Scale);

        game.Play("press StartDayButton", "wait 0.9");
        // At 0.9 seconds the flame is unchanged, while the start button is already faded and
        // disabled.
        Assert.Equal(Vector2.One * 0.5f, flame.Scale);
        Assert.Equal(0, game.Get<ButtonFadeCoroutine>("StartDayButton").Modulate.A);
        Assert.True(game.Get<ButtonFadeCoroutine>("StartDayButton").Disabled);

        game.Play("wait 0.2");
        // By 1.1 seconds the flame has begun shrinking, so the burn delay ends between 0.9 and 1.1
        // seconds.
        Assert.True(flame.Scale.X < 0.5f && flame.Scale.Y < 0.5f);
    }

    [Fact]
    public void BadWeatherMovesTheCloudsInAtSixTenthsOfTheDay()
    {
        var game = new Game().Start().Play("press StartDayButton", "wait 6.5");
        var clouds = game.Get<Node2D>("Clouds");
        // At 6.5 seconds the clouds still sit at (-1500, -300). At 7.5 they are between start and
        // end, and by 9 they rest at (0, -300).
        Assert.Equal(new Vector2(-1500, -300), clouds.Position);

        game.Play("wait 1");
        Assert.InRange(clouds.Position.X, -1400, -100);

        game.Play("wait 1.5");
        Assert.Equal(new Vector2(0, -300), clouds.Position);
    }

    [Fact]
    public void EndDayAppearsWhenTimeIsUpAndFadesTheScreenToBlackAndBack()
    {
        var game = new Game().Start().Play("press StartDayButton", "wait 10.9");
        var endDay = game.Get<ButtonFadeCoroutine>("EndDayButton");
        var screen = game.Get<FadeCoroutine>("FullScreenFade");
        // At 10.9 seconds the end button is still clear. By 11.2 it has begun to fade in.
        Assert.Equal(0, endDay.Modulate.A);

        game.Play("wait 0.3");
        Assert.True(endDay.Modulate.A > 0);

        game.Play("press EndDayButton", "wait 0.9");
        Assert.Equal(0, endDay.Modulate.A);
        Assert.True(endDay.Disabled);
        // 0.9 seconds after the press, the button is hidden and disabled, but the screen fade has
        // not yet begun.
        Assert.Equal(0, screen.Modulate.A);

        game.Play("wait 0.6");
        Assert.InRange(screen.Modulate.A, 0.3f, 0.7f);

        game.Play("wait 0.6");
        // Counted from the press, the screen is half dark at 1.5 seconds, fully black at 2.1 and
        // clear again by 4.2.
        Assert.Equal(1, screen.Modulate.A);

        game.Play("wait 2.1");
        Assert.Equal(0, screen.Modulate.A);
    }

    [Fact]
    public void AFadeWithNoDelaysGoesToBlackAndStraightBack()
    {
        var game = new Game().Start();
        var screen = game.Get<FadeCoroutine>("FullScreenFade");
        // The fade is started directly with zero delays. The alpha is near half at 0.5 seconds
        // while rising and at 1.5 while falling, and it is zero by 2.5.
        screen.SetFadeOut(0, true, 0);

        game.Play("wait 0.5");
        Assert.InRange(screen.Modulate.A, 0.3f, 0.7f);

        game.Play("wait 1");
        Assert.InRange(screen.Modulate.A, 0.3f, 0.7f);

        game.Play("wait 1");
        Assert.Equal(0, screen.Modulate.A);
    }
}
