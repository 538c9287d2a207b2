/*
 * A message in a group that is switched off is dropped unless forced. A forced message reaches
 * standard output with a prefix. Warnings and errors reach standard error, each tagged with its
 * group.
 */
using Xunit;

public class DebugLogSystemTests
{
    [Fact]
    public void AGroupThatIsOffPrintsOnlyWhenForcedAndWarningsAndErrorsArePushed()
    {
        // The Game is built only so the scene is loaded before Instance is used.
        new Game();

        var (output, error) = Game.Capture(() =>
        {
            DebugLogSystem.Instance.Log("hidden", DebugLogSystem.LogGroup.CALLSTACK);
            DebugLogSystem.Instance.Log("forced", DebugLogSystem.LogGroup.CALLSTACK, DebugLogSystem.LogSeverity.LOG, true);
            DebugLogSystem.Instance.Log("careful", DebugLogSystem.LogGroup.GAMEPLAY, DebugLogSystem.LogSeverity.WARNING);
            DebugLogSystem.Instance.Log("broken", DebugLogSystem.LogGroup.GAMEPLAY, DebugLogSystem.LogSeverity.ERROR);
        });

        Assert.DoesNotContain("hidden", output);
        Assert.Contains("FORCED LOG!! | Log - CALLSTACK: forced", output);
        Assert.Contains("WARNING! - GAMEPLAY: careful", error);
        Assert.Contains("ERROR! - GAMEPLAY: broken", error);
    }
}
