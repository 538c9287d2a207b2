using Godot;
using Xunit;

public class FirepitTests
{
    [Fact]
    public void WoodGrowsTheFlameByItsFuelUpToTheLimit()
    {
        new DebugLogSystem()._Ready();
        var firepit = new Firepit { flameNode2D = new Node2D(), flameScaleLimit = new Vector2(2, 2) };
        firepit.SetFlameScale(Vector2.One * 0.5f);

        firepit.OnWoodButtonDown(0, 4);
        Assert.Equal(new Vector2(0.7f, 0.9f), firepit.flameNode2D.Scale);

        for (int i = 0; i < 8; i++)
            firepit.OnWoodButtonDown(2, 4);
        Assert.Equal(new Vector2(2, 2), firepit.flameNode2D.Scale);
    }
}
