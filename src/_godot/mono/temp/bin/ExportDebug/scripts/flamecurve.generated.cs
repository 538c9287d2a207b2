/*
 * Animates a Line2D as a wavering flame. _Ready picks a random start time and a frequency within
 * freqRange, then lays out numberOfPoints points from lineMax toward lineMin. Each frame _Process
 * advances the timer, and every updateEveryXFrames frames TrigWave shifts each point sideways. The
 * shift is the chosen trig function of time and point index, scaled by amp and by a weight that is
 * zero at index 0 and largest near the middle. Offsets are added to each point's current position
 * rather than to its initial layout, so they build up from one update to the next. The bridge
 * members register methods and fields with Godot by name.
 */
using Godot;
using System;

[global::Godot.ScriptPathAttribute("res://Scripts/FlameCurve.cs")]
public partial class FlameCurve : global::Godot.Node2D
{
    /// <summary>
    /// The line being animated. _Ready, TrigWave and TestDrag all dereference it, so it must be
    /// assigned in the scene.
    /// </summary>
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private global::Godot.Line2D line2d;
    /// <summary>
    /// Point count used both to build the line and to bound TrigWave's loop. With 0, the line gets
    /// an empty array and TrigWave does nothing.
    /// </summary>
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private int numberOfPoints;
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private global::Godot.Vector2 lineMax;
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private global::Godot.Vector2 lineMin;
    /// <summary>
    /// Used as the modulo divisor in _Process, so it must be at least 1; the default 1 updates the
    /// wave every frame.
    /// </summary>
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private int updateEveryXFrames = 1;
    /// <summary>
    /// Wave clock in seconds. It starts at a random value between 0 and 0.5, so flames with the
    /// same settings begin at different phases.
    /// </summary>
    private double timerSeconds;
    /// <summary>
    /// Counts frames since the node started processing; only its remainder modulo
    /// updateEveryXFrames matters.
    /// </summary>
    private int frameCount = 0;
    private RandomNumberGenerator rng = new RandomNumberGenerator();

    /// <summary>
    /// Places the exported fields that follow under a "Waveform Settings" group in the inspector;
    /// the property list emits a matching Group entry.
    /// </summary>
    [global::Godot.ExportGroup("Waveform Settings")]

    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private Utils.Trig trigEquation = Utils.Trig.COS;
    /// <summary>
    /// X is the lowest and Y the highest frequency _Ready may pick.
    /// </summary>
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private Vector2 freqRange = new Vector2(3.9f, 4.1f);
    /// <summary>
    /// Chosen once in _Ready and fixed after that, so each instance keeps one frequency.
    /// </summary>
    private double freq;
    /// <summary>
    /// Peak size of the trig value before the per-point weight is applied.
    /// </summary>
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private float amp = 0.5f;

    public override void _Ready()
    {
        // RandfRange returns a float, which is widened into the double timer.
        timerSeconds = rng.RandfRange(0f, 0.5f);
        freq = rng.RandfRange(freqRange.X, freqRange.Y);

        // Builds the whole array first and assigns it once, which sets the line's point count to
        // numberOfPoints.
        Vector2[] points = new Vector2[numberOfPoints];
        for(int i = 0; i < numberOfPoints; i++)
        {
            // Dividing by numberOfPoints rather than numberOfPoints - 1 keeps the last point short
            // of lineMin: with 10 points, t runs 0, 0.1 … 0.9.
            float t = (float)i /(float)numberOfPoints;
            points[i] = Utils.Vector2Lerp(lineMax, lineMin, t);
        }
        line2d.Points = points;
    }

    public override void _Process(double delta)
    {    
        // The timer advances every frame, even when the wave is not updated, so the phase follows
        // real time whatever updateEveryXFrames is.
        timerSeconds += delta;

        frameCount += 1;
        // Example: with updateEveryXFrames set to 3, TrigWave runs on frames 3, 6, 9 and so on.
        if (frameCount % updateEveryXFrames == 0)
        {
            TrigWave();
        }

    }

    private void TrigWave()
    {
        // Indexes line2d.Points up to numberOfPoints - 1, so the line must still have at least
        // that many points, as _Ready left it.
        for (int i = 0; i < numberOfPoints; i++)
        {
            // Reads the point's present position, which already includes the offsets from earlier
            // updates.
            Vector2 currPos = line2d.Points[i];


            // Phase step between neighbouring points: point i uses time shifted by 0.1 × i.
            float t = 0.1f;
            // The argument is (0.1·i − timerSeconds)·freq. A given phase therefore moves to higher
            // indices as time grows, so the wave travels toward the lineMin end. TAN is unbounded
            // near odd multiples of π/2, and any other enum value gives 0.
            float val = trigEquation switch
            {
                Utils.Trig.SIN => (float)Mathf.Sin((-timerSeconds + t * i) * freq) * amp,
                Utils.Trig.COS => (float)Mathf.Cos((-timerSeconds + t * i) * freq) * amp,
                Utils.Trig.TAN => (float)Mathf.Tan((-timerSeconds + t * i) * freq) * amp,
                _ => 0
            };

            // Vector2.Right is (1, 0), so only the X coordinate changes.
            Vector2 offset = Vector2.Right * val;

            // The weight is i·(numberOfPoints − i). With 10 points, i = 0 gives 0, i = 5 gives 25
            // and i = 9 gives 9, so the first point never moves.
            float mul =  -(i*i)+numberOfPoints*i;
            // mul is a float, so the division does not truncate: 25 becomes 2.5 and 9 becomes 0.9.
            mul /= 10;
            // Example: with amp 0.5 and the trig value at its peak of 1, val is 0.5; at mul 2.5
            // the point moves 1.25 units right in that update.
            Vector2 point = currPos + offset * mul;
            // Updates one point in place instead of reassigning the whole Points array.
            line2d.SetPointPosition(i, point);
        }
    }

    /// <summary>
    /// Moves point 3 one unit right, so the line needs at least four points.
    /// </summary>
    private void TestDrag()
    {
        line2d.SetPointPosition(3, line2d.Points[3] + Vector2.Right);
    }

#pragma warning disable CS0109
/// <summary>
/// StringName constants for all four methods, the private TrigWave and TestDrag included.
/// </summary>
public new class MethodName : global::Godot.Node2D.MethodName
{
	public new static readonly global::Godot.StringName _Ready = "_Ready";
	public new static readonly global::Godot.StringName _Process = "_Process";
	public new static readonly global::Godot.StringName TrigWave = "TrigWave";
	public new static readonly global::Godot.StringName TestDrag = "TestDrag";
}

/// <summary>
/// Name keys for every field, used by the property list and by save/restore.
/// </summary>
public new class PropertyName : global::Godot.Node2D.PropertyName
{
	public new static readonly global::Godot.StringName line2d = "line2d";
	public new static readonly global::Godot.StringName numberOfPoints = "numberOfPoints";
	public new static readonly global::Godot.StringName lineMax = "lineMax";
	public new static readonly global::Godot.StringName lineMin = "lineMin";
	public new static readonly global::Godot.StringName timerSeconds = "timerSeconds";
	public new static readonly global::Godot.StringName updateEveryXFrames = "updateEveryXFrames";
	public new static readonly global::Godot.StringName frameCount = "frameCount";
	public new static readonly global::Godot.StringName rng = "rng";
	public new static readonly global::Godot.StringName trigEquation = "trigEquation";
	public new static readonly global::Godot.StringName freqRange = "freqRange";
	public new static readonly global::Godot.StringName freq = "freq";
	public new static readonly global::Godot.StringName amp = "amp";
}

public new class SignalName : global::Godot.Node2D.SignalName
{
}
#pragma warning restore CS0109

#region Signals

#endregion Signals

#region Methods

/// <summary>
/// Registers four methods with no return value (Nil); only _Process declares an argument, the Float
/// delta.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
internal new static global::System.Collections.Generic.List<global::Godot.Bridge.MethodInfo> GetGodotMethodList()
{
	global::System.Collections.Generic.List<global::Godot.Bridge.MethodInfo> methods = new global::System.Collections.Generic.List<global::Godot.Bridge.MethodInfo>(4);
	methods.Add(new global::Godot.Bridge.MethodInfo(MethodName._Ready, new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Nil, string.Empty, global::Godot.PropertyHint.None, string.Empty, global::Godot.PropertyUsageFlags.Default, exported: false), global::Godot.MethodFlags.Normal, null, null));
	methods.Add(new global::Godot.Bridge.MethodInfo(MethodName._Process, new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Nil, string.Empty, global::Godot.PropertyHint.None, string.Empty, global::Godot.PropertyUsageFlags.Default, exported: false), global::Godot.MethodFlags.Normal, new global::System.Collections.Generic.List<global::Godot.Bridge.PropertyInfo>()
	{
		new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Float, "delta", global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Default, exported: false),
	}, null));
	methods.Add(new global::Godot.Bridge.MethodInfo(MethodName.TrigWave, new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Nil, string.Empty, global::Godot.PropertyHint.None, string.Empty, global::Godot.PropertyUsageFlags.Default, exported: false), global::Godot.MethodFlags.Normal, null, null));
	methods.Add(new global::Godot.Bridge.MethodInfo(MethodName.TestDrag, new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Nil, string.Empty, global::Godot.PropertyHint.None, string.Empty, global::Godot.PropertyUsageFlags.Default, exported: false), global::Godot.MethodFlags.Normal, null, null));
	return methods;
}

#endregion Methods

#region Properties

/// <summary>
/// Exported fields carry Default plus ScriptVariable usage. timerSeconds, frameCount, rng and freq
/// carry ScriptVariable only. The double fields are listed as Float. trigEquation is listed as an
/// Int with an Enum hint of SIN,COS,TAN, so the inspector offers a choice among those names.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
internal new static global::System.Collections.Generic.List<global::Godot.Bridge.PropertyInfo> GetGodotPropertyList()
{
	var properties = new global::System.Collections.Generic.List<global::Godot.Bridge.PropertyInfo>();
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Object, PropertyName.line2d, global::Godot.PropertyHint.NodeType, "Line2D", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Int, PropertyName.numberOfPoints, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Vector2, PropertyName.lineMax, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Vector2, PropertyName.lineMin, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Float, PropertyName.timerSeconds, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.ScriptVariable, exported: false));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Int, PropertyName.updateEveryXFrames, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Int, PropertyName.frameCount, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.ScriptVariable, exported: false));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Object, PropertyName.rng, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.ScriptVariable, exported: false));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Nil, "Waveform Settings", global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Group, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Int, PropertyName.trigEquation, global::Godot.PropertyHint.Enum, "SIN,COS,TAN", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Vector2, PropertyName.freqRange, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Float, PropertyName.freq, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.ScriptVariable, exported: false));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Float, PropertyName.amp, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	return properties;
}

/// <summary>
/// Saves the runtime state as well as the settings: the timer, frame count, chosen frequency and
/// the generator object.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
protected override void SaveGodotObjectData(global::Godot.Bridge.GodotSerializationInfo info)
{
	base.SaveGodotObjectData(info);
	info.AddProperty(PropertyName.line2d, global::Godot.Variant.From<global::Godot.Line2D>(this.line2d));
	info.AddProperty(PropertyName.numberOfPoints, global::Godot.Variant.From<int>(this.numberOfPoints));
	info.AddProperty(PropertyName.lineMax, global::Godot.Variant.From<global::Godot.Vector2>(this.lineMax));
	info.AddProperty(PropertyName.lineMin, global::Godot.Variant.From<global::Godot.Vector2>(this.lineMin));
	info.AddProperty(PropertyName.timerSeconds, global::Godot.Variant.From<double>(this.timerSeconds));
	info.AddProperty(PropertyName.updateEveryXFrames, global::Godot.Variant.From<int>(this.updateEveryXFrames));
	info.AddProperty(PropertyName.frameCount, global::Godot.Variant.From<int>(this.frameCount));
	info.AddProperty(PropertyName.rng, global::Godot.Variant.From<global::Godot.RandomNumberGenerator>(this.rng));
	info.AddProperty(PropertyName.trigEquation, global::Godot.Variant.From<Utils.Trig>(this.trigEquation));
	info.AddProperty(PropertyName.freqRange, global::Godot.Variant.From<global::Godot.Vector2>(this.freqRange));
	info.AddProperty(PropertyName.freq, global::Godot.Variant.From<double>(this.freq));
	info.AddProperty(PropertyName.amp, global::Godot.Variant.From<float>(this.amp));
}

/// <summary>
/// Restores each field only if its key exists; an absent key keeps the current value.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
protected override void RestoreGodotObjectData(global::Godot.Bridge.GodotSerializationInfo info)
{
	base.RestoreGodotObjectData(info);
	if (info.TryGetProperty(PropertyName.line2d, out var _line2d))
		this.line2d = _line2d.As<global::Godot.Line2D>();
	if (info.TryGetProperty(PropertyName.numberOfPoints, out var _numberOfPoints))
		this.numberOfPoints = _numberOfPoints.As<int>();
	if (info.TryGetProperty(PropertyName.lineMax, out var _lineMax))
		this.lineMax = _lineMax.As<global::Godot.Vector2>();
	if (info.TryGetProperty(PropertyName.lineMin, out var _lineMin))
		this.lineMin = _lineMin.As<global::Godot.Vector2>();
	if (info.TryGetProperty(PropertyName.timerSeconds, out var _timerSeconds))
		this.timerSeconds = _timerSeconds.As<double>();
	if (info.TryGetProperty(PropertyName.updateEveryXFrames, out var _updateEveryXFrames))
		this.updateEveryXFrames = _updateEveryXFrames.As<int>();
	if (info.TryGetProperty(PropertyName.frameCount, out var _frameCount))
		this.frameCount = _frameCount.As<int>();
	if (info.TryGetProperty(PropertyName.rng, out var _rng))
		this.rng = _rng.As<global::Godot.RandomNumberGenerator>();
	if (info.TryGetProperty(PropertyName.trigEquation, out var _trigEquation))
		this.trigEquation = _trigEquation.As<Utils.Trig>();
	if (info.TryGetProperty(PropertyName.freqRange, out var _freqRange))
		this.freqRange = _freqRange.As<global::Godot.Vector2>();
	if (info.TryGetProperty(PropertyName.freq, out var _freq))
		this.freq = _freq.As<double>();
	if (info.TryGetProperty(PropertyName.amp, out var _amp))
		this.amp = _amp.As<float>();
}

#endregion Properties
}
