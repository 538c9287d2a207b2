/*
 * Moves a chosen Node2D from startPos to endPos over timerSecondsLimit seconds, once
 * StartTransition has been called. StartTransition only raises the doTransition flag; from then on
 * each _Process frame adds delta to timerSeconds, clamps it at the limit and sets
 * weatherTransform.Position from Utils.Vector2Lerp with the elapsed fraction. The nested name
 * classes, the method and property lists and the save/restore overrides register these members
 * with Godot by name. That lets the engine call the methods and store the fields, including the
 * running timer and flag.
 */
using Godot;
using System;

[global::Godot.ScriptPathAttribute("res://Scripts/BadWeather.cs")]
public partial class BadWeather : global::Godot.Node2D
{
    /// <summary>
    /// Node whose Position is driven. It must be assigned before StartTransition is called, because
    /// _Process dereferences it every frame from then on.
    /// </summary>
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private global::Godot.Node2D weatherTransform;
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private global::Godot.Vector2 startPos;
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private global::Godot.Vector2 endPos;
    /// <summary>
    /// Length of the transition in seconds, and the divisor of the fraction in _Process. With the
    /// default 2, reaching the end takes two seconds; a value of 0 would make the fraction 0f/0f,
    /// which is NaN.
    /// </summary>
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    private float timerSecondsLimit = 2;
    /// <summary>
    /// Seconds elapsed since the transition started. Only _Ready sets it back to zero, so calling
    /// StartTransition again does not restart the movement.
    /// </summary>
    private float timerSeconds;
    /// <summary>
    /// False until StartTransition runs, and nothing in this class clears it. After the end is
    /// reached, _Process keeps writing the same final position every frame.
    /// </summary>
    private bool doTransition;

    public override void _Ready()
    {
        timerSeconds = 0f;
    }

    public override void _Process(double delta)
    {
        // Before a transition starts, the node's position is left untouched.
        if (!doTransition) return;
        timerSeconds += (float)delta;
        // Clamping keeps the fraction at or below 1: with a 2-second limit, after 2.5 s of frames
        // timerSeconds stays at 2 and the fraction stays 1.
        if (timerSeconds > timerSecondsLimit) timerSeconds = timerSecondsLimit;

        // Elapsed fraction example: 0.5 s into a 2 s limit gives 0.25, which is passed as the
        // third argument to Utils.Vector2Lerp.
        weatherTransform.Position = Utils.Vector2Lerp(startPos, endPos, timerSeconds / timerSecondsLimit);
    }

    public void StartTransition()
    {
        // Calling this more than once has no further effect; it neither resets nor restarts the
        // timer.
        doTransition = true;
    }

#pragma warning disable CS0109
/// <summary>
/// StringName constants Godot uses to find and call this script's methods by name.
/// </summary>
public new class MethodName : global::Godot.Node2D.MethodName
{
	public new static readonly global::Godot.StringName _Ready = "_Ready";
	public new static readonly global::Godot.StringName _Process = "_Process";
	public new static readonly global::Godot.StringName StartTransition = "StartTransition";
}

/// <summary>
/// StringName constants for every field, used as keys by the property list and by save/restore.
/// </summary>
public new class PropertyName : global::Godot.Node2D.PropertyName
{
	public new static readonly global::Godot.StringName weatherTransform = "weatherTransform";
	public new static readonly global::Godot.StringName startPos = "startPos";
	public new static readonly global::Godot.StringName endPos = "endPos";
	public new static readonly global::Godot.StringName timerSecondsLimit = "timerSecondsLimit";
	public new static readonly global::Godot.StringName timerSeconds = "timerSeconds";
	public new static readonly global::Godot.StringName doTransition = "doTransition";
}

public new class SignalName : global::Godot.Node2D.SignalName
{
}
#pragma warning restore CS0109

#region Signals

#endregion Signals

#region Methods

/// <summary>
/// Describes three callable methods to Godot: each returns nothing (Nil), and _Process declares one
/// Float argument named delta.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
internal new static global::System.Collections.Generic.List<global::Godot.Bridge.MethodInfo> GetGodotMethodList()
{
	global::System.Collections.Generic.List<global::Godot.Bridge.MethodInfo> methods = new global::System.Collections.Generic.List<global::Godot.Bridge.MethodInfo>(3);
	methods.Add(new global::Godot.Bridge.MethodInfo(MethodName._Ready, new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Nil, string.Empty, global::Godot.PropertyHint.None, string.Empty, global::Godot.PropertyUsageFlags.Default, exported: false), global::Godot.MethodFlags.Normal, null, null));
	methods.Add(new global::Godot.Bridge.MethodInfo(MethodName._Process, new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Nil, string.Empty, global::Godot.PropertyHint.None, string.Empty, global::Godot.PropertyUsageFlags.Default, exported: false), global::Godot.MethodFlags.Normal, new global::System.Collections.Generic.List<global::Godot.Bridge.PropertyInfo>()
	{
		new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Float, "delta", global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Default, exported: false),
	}, null));
	methods.Add(new global::Godot.Bridge.MethodInfo(MethodName.StartTransition, new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Nil, string.Empty, global::Godot.PropertyHint.None, string.Empty, global::Godot.PropertyUsageFlags.Default, exported: false), global::Godot.MethodFlags.Normal, null, null));
	return methods;
}

#endregion Methods

#region Properties

/// <summary>
/// The four exported fields carry Default plus ScriptVariable usage, so they appear in the
/// inspector. timerSeconds and doTransition carry ScriptVariable only, so they are tracked as
/// script state without being exported.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
internal new static global::System.Collections.Generic.List<global::Godot.Bridge.PropertyInfo> GetGodotPropertyList()
{
	var properties = new global::System.Collections.Generic.List<global::Godot.Bridge.PropertyInfo>();
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Object, PropertyName.weatherTransform, global::Godot.PropertyHint.NodeType, "Node2D", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Vector2, PropertyName.startPos, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Vector2, PropertyName.endPos, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Float, PropertyName.timerSecondsLimit, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Float, PropertyName.timerSeconds, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.ScriptVariable, exported: false));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Bool, PropertyName.doTransition, global::Godot.PropertyHint.None, "", global::Godot.PropertyUsageFlags.ScriptVariable, exported: false));
	return properties;
}

/// <summary>
/// Writes all six fields, the runtime timer and flag included, so a restore can resume a transition
/// that was in progress.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
protected override void SaveGodotObjectData(global::Godot.Bridge.GodotSerializationInfo info)
{
	base.SaveGodotObjectData(info);
	info.AddProperty(PropertyName.weatherTransform, global::Godot.Variant.From<global::Godot.Node2D>(this.weatherTransform));
	info.AddProperty(PropertyName.startPos, global::Godot.Variant.From<global::Godot.Vector2>(this.startPos));
	info.AddProperty(PropertyName.endPos, global::Godot.Variant.From<global::Godot.Vector2>(this.endPos));
	info.AddProperty(PropertyName.timerSecondsLimit, global::Godot.Variant.From<float>(this.timerSecondsLimit));
	info.AddProperty(PropertyName.timerSeconds, global::Godot.Variant.From<float>(this.timerSeconds));
	info.AddProperty(PropertyName.doTransition, global::Godot.Variant.From<bool>(this.doTransition));
}

/// <summary>
/// Each field is overwritten only if its key is present; a missing key leaves the current value in
/// place.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
protected override void RestoreGodotObjectData(global::Godot.Bridge.GodotSerializationInfo info)
{
	base.RestoreGodotObjectData(info);
	if (info.TryGetProperty(PropertyName.weatherTransform, out var _weatherTransform))
		this.weatherTransform = _weatherTransform.As<global::Godot.Node2D>();
	if (info.TryGetProperty(PropertyName.startPos, out var _startPos))
		this.startPos = _startPos.As<global::Godot.Vector2>();
	if (info.TryGetProperty(PropertyName.endPos, out var _endPos))
		this.endPos = _endPos.As<global::Godot.Vector2>();
	if (info.TryGetProperty(PropertyName.timerSecondsLimit, out var _timerSecondsLimit))
		this.timerSecondsLimit = _timerSecondsLimit.As<float>();
	if (info.TryGetProperty(PropertyName.timerSeconds, out var _timerSeconds))
		this.timerSeconds = _timerSeconds.As<float>();
	if (info.TryGetProperty(PropertyName.doTransition, out var _doTransition))
		this.doTransition = _doTransition.As<bool>();
}

#endregion Properties
}
