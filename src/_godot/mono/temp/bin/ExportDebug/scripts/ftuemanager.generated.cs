/*
 * Holds the first-time tutorial text as a dictionary from step number to a (bool, string) pair. It
 * also exposes, through the static Instance, the first FTUEManager whose _Ready runs. _Ready is
 * the only method registered with Godot. The save/restore overrides only call the base class, so
 * ftueStrings is not saved and comes from its field initializer each time an object is created.
 */
using Godot;
using System;
using System.Collections.Generic;
using System.ComponentModel;

[global::Godot.ScriptPathAttribute("res://Scripts/FTUEManager.cs")]
public partial class FTUEManager : global::Godot.Node
{
    /// <summary>
    /// Can only be set inside this class, and only _Ready sets it.
    /// </summary>
    public static FTUEManager Instance { get; private set; }

    /// <summary>
    /// Keys run 0 to 9 with no gaps. The bool is true for steps 0–2 and false for 3–9. The tuple
    /// elements are unnamed, so callers read them as Item1 and Item2.
    /// </summary>
    public Dictionary<int, (bool, string)> ftueStrings = new Dictionary<int, (bool, string)>() 
    {
        { 0, (true, "Welcome to the site of your signal fire. Use this journal to help you in your endevours. Press the tick to continue")},
        { 1, (true, "On a normal day you'd have to build your own fire, but the last watchman has been kind enough to build one for you...")},
        { 2, (true, "All you have to do is use your firestarter, see if you can manage that before continuing.")},
        { 3, (false,  "Well done, your fire is now brimming with light! Other firekeepers in this mountain range and beyond will be able to see you now!")},
        { 4, (false, "As the day goes on, the flame will recede and will require additional fuel. This can be found in your stores below you.")},
        { 5, (false, "Dont let the flame go out!! Otherwise you will need to restart it with your firestarter")},
        { 6, (false, "One of your main jobs is to watch for bad weather, to warn the nearby kingdoms...")},
        { 7, (false, "Should bad weather appear, make the flame nice and large, and add any smoke powder to the fire!")},
        { 8, (false, "Once you have lit the flame and warned of any bad weather, feel free to rest, using the button that will appear on the left...")},
        { 9, (false, "Thank you for playing!!!")}
    };

    public override void _Ready()
    {
        // if first instance
        if (Instance == null)
        {
            // A later FTUEManager still runs, but Instance keeps pointing at the first one.
            Instance = this;
        }
    }

#pragma warning disable CS0109
/// <summary>
/// Only _Ready is exposed to Godot by name.
/// </summary>
public new class MethodName : global::Godot.Node.MethodName
{
	public new static readonly global::Godot.StringName _Ready = "_Ready";
}

/// <summary>
/// Has no entries, so no field or property of this class is registered with Godot.
/// </summary>
public new class PropertyName : global::Godot.Node.PropertyName
{
}

public new class SignalName : global::Godot.Node.SignalName
{
}
#pragma warning restore CS0109

#region Signals

#endregion Signals

#region Methods

/// <summary>
/// Lists the single method _Ready, with no arguments and no return value.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
internal new static global::System.Collections.Generic.List<global::Godot.Bridge.MethodInfo> GetGodotMethodList()
{
	global::System.Collections.Generic.List<global::Godot.Bridge.MethodInfo> methods = new global::System.Collections.Generic.List<global::Godot.Bridge.MethodInfo>(1);
	methods.Add(new global::Godot.Bridge.MethodInfo(MethodName._Ready, new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Nil, string.Empty, global::Godot.PropertyHint.None, string.Empty, global::Godot.PropertyUsageFlags.Default, exported: false), global::Godot.MethodFlags.Normal, null, null));
	return methods;
}

#endregion Methods

#region Properties

/// <summary>
/// Adds nothing beyond the base data, so changes made to ftueStrings at runtime are not stored.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
protected override void SaveGodotObjectData(global::Godot.Bridge.GodotSerializationInfo info)
{
	base.SaveGodotObjectData(info);
}

/// <summary>
/// Restores only what the base class saved.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
protected override void RestoreGodotObjectData(global::Godot.Bridge.GodotSerializationInfo info)
{
	base.RestoreGodotObjectData(info);
}

#endregion Properties
}
