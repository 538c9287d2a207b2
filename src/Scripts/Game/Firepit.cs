/*
 * Grows a flame node's scale when wood is fed and shrinks it by a fixed step on each _ProcessGS
 * call. Smoke particles are switched off once the flame drops below a threshold and are switched
 * back on only through OnSmokeAdded.
 */
using Godot;

public partial class Firepit : Node2D, ISynenoNode
{
    [Export]
    public Node2D flameNode2D;
    [Export]
    public Vector2 flameGrowthBase = new Vector2(0.05f, 0.1f);
    [Export]
    public Vector2 flameShrink = new Vector2(0.0005f, 0.001f);
    [Export]
    public Vector2 flameScaleLimit;
    [Export]
    public CpuParticles2D smokeParticles;
    [Export]
    public float smokeEmitScaleThreshold = 0.2f;

    public virtual void _ReadyGS() { }
    public virtual void _ProcessGS(double delta)
    {
        // The shrink is a fixed step per call, not scaled by delta, so the burn rate follows how
        // often _ProcessGS is called.
        flameNode2D.Scale -= flameShrink;

        // Godot's Vector2 less-than compares X first and looks at Y only when the X values are
        // equal, so with a threshold of 0.2 a scale of (0.1, 0.5) counts as below it.
        if (flameNode2D.Scale < Vector2.One * smokeEmitScaleThreshold)
        {
            smokeParticles.Emitting = false;
        }

        if (flameNode2D.Scale.X < 0 || flameNode2D.Scale.Y < 0)
        {
            flameNode2D.Scale = new Vector2(Mathf.Max(flameNode2D.Scale.X, 0), Mathf.Max(flameNode2D.Scale.Y, 0));
        }
    }

    /// <summary>
    /// Repeats the smoke cutoff in the engine's per-frame callback, so it also applies after
    /// SetFlameScale changes the scale.
    /// </summary>
    public override void _Process(double delta)
    {
        if (flameNode2D.Scale < Vector2.One * smokeEmitScaleThreshold)
        {
            smokeParticles.Emitting = false;
        }
    }

    public void OnWoodButtonDown(int index, float fuelValue)
    {
        DebugLogSystem.Instance.Log($"Firepit, OnWoodButtonDown() - index: {index}", DebugLogSystem.LogGroup.UI, DebugLogSystem.LogSeverity.LOG, false);

        flameNode2D.Scale += flameGrowthBase * fuelValue;
        // Clamps only when both axes exceed the limit: with a limit of (1, 2), a scale of (1.2,
        // 1.5) is kept as is.
        if (flameNode2D.Scale.X > flameScaleLimit.X && flameNode2D.Scale.Y > flameScaleLimit.Y)
        {
            flameNode2D.Scale = flameScaleLimit;
        }

        // Uses the same X-first comparison, so this resets the scale when X goes negative, for
        // example from a negative fuelValue.
        if (flameNode2D.Scale < Vector2.Zero)
        {
            flameNode2D.Scale = Vector2.Zero;
        }
    }

    public void SetFlameScale(Vector2 flameScale)
    {
        flameNode2D.Scale = flameScale;
    }

    public void SetFlameScale(bool setToZero)
    {
        flameNode2D.Scale = (setToZero) ? Vector2.Zero: Vector2.One;
    }

    public void OnSmokeAdded()
    {
        smokeParticles.Emitting = true;
        smokeParticles.Preprocess = 0;
    }

    public void DropItem() { }
}
