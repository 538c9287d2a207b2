/*
 * A Godot Resource, registered as a global class, that holds HoldableItem definitions: one array
 * of wood items, one lighter item and one array of smoke items. The three fields are exported, so
 * they are filled in the inspector or through the restore override. The parameterless constructor
 * lets Godot create the resource without arguments and chains to the three-argument constructor
 * with null, null and 0.
 */
using Godot;
using System;

[global::Godot.GlobalClassAttribute]
[global::Godot.ScriptPathAttribute("res://Scripts/CustomResources/CR_HoldableItemDefs.cs")]
public partial class CR_HoldableItemDefs : global::Godot.Resource
{
    /// <summary>
    /// Wood item definitions. Godot registers this as an Array with a type-string hint naming
    /// HoldableItem, so the editor restricts its elements to that resource type.
    /// </summary>
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    public HoldableItem[] woodItems;

    /// <summary>
    /// A single item registered with a ResourceType hint of HoldableItem, unlike the two arrays.
    /// </summary>
    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    public HoldableItem lighterItem;

    [global::Godot.ExportAttribute(global::Godot.PropertyHint.None, "")]
    public HoldableItem[] smokeItems;

    /// <summary>
    /// Chains to the three-argument constructor with a null id, a null sprite and a fuel value of
    /// 0.
    /// </summary>
    public CR_HoldableItemDefs() : this(null, null, 0){}

    public CR_HoldableItemDefs(string item_id, Texture2D item_sprite, int item_fuelValue) 
    {
        new HoldableItem(item_id, item_sprite, item_fuelValue);
    }

#pragma warning disable CS0109
public new class MethodName : global::Godot.Resource.MethodName
{
}

/// <summary>
/// Name keys for the three exported fields, shared by the property list and by save/restore.
/// </summary>
public new class PropertyName : global::Godot.Resource.PropertyName
{
	public new static readonly global::Godot.StringName woodItems = "woodItems";
	public new static readonly global::Godot.StringName lighterItem = "lighterItem";
	public new static readonly global::Godot.StringName smokeItems = "smokeItems";
}

public new class SignalName : global::Godot.Resource.SignalName
{
}
#pragma warning restore CS0109

#region Signals

#endregion Signals

#region Methods

#endregion Methods

#region Properties

/// <summary>
/// Lists the two arrays as Array properties with a type-string hint and the lighter as an Object
/// with a resource-type hint. All three carry Default plus ScriptVariable usage.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
internal new static global::System.Collections.Generic.List<global::Godot.Bridge.PropertyInfo> GetGodotPropertyList()
{
	var properties = new global::System.Collections.Generic.List<global::Godot.Bridge.PropertyInfo>();
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Array, PropertyName.woodItems, global::Godot.PropertyHint.TypeString, "24/17:HoldableItem", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Object, PropertyName.lighterItem, global::Godot.PropertyHint.ResourceType, "HoldableItem", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	properties.Add(new global::Godot.Bridge.PropertyInfo(global::Godot.Variant.Type.Array, PropertyName.smokeItems, global::Godot.PropertyHint.TypeString, "24/17:HoldableItem", global::Godot.PropertyUsageFlags.Default | global::Godot.PropertyUsageFlags.ScriptVariable, exported: true));
	return properties;
}

/// <summary>
/// Arrays go through Variant.CreateFrom, while the single item uses
/// Variant.From&lt;HoldableItem&gt;.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
protected override void SaveGodotObjectData(global::Godot.Bridge.GodotSerializationInfo info)
{
	base.SaveGodotObjectData(info);
	info.AddProperty(PropertyName.woodItems, global::Godot.Variant.CreateFrom(this.woodItems));
	info.AddProperty(PropertyName.lighterItem, global::Godot.Variant.From<HoldableItem>(this.lighterItem));
	info.AddProperty(PropertyName.smokeItems, global::Godot.Variant.CreateFrom(this.smokeItems));
}

/// <summary>
/// Arrays come back through AsGodotObjectArray&lt;HoldableItem&gt; as typed C# arrays. Any key that
/// is absent leaves the field unchanged.
/// </summary>
[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
protected override void RestoreGodotObjectData(global::Godot.Bridge.GodotSerializationInfo info)
{
	base.RestoreGodotObjectData(info);
	if (info.TryGetProperty(PropertyName.woodItems, out var _woodItems))
		this.woodItems = _woodItems.AsGodotObjectArray<HoldableItem>();
	if (info.TryGetProperty(PropertyName.lighterItem, out var _lighterItem))
		this.lighterItem = _lighterItem.As<HoldableItem>();
	if (info.TryGetProperty(PropertyName.smokeItems, out var _smokeItems))
		this.smokeItems = _smokeItems.AsGodotObjectArray<HoldableItem>();
}

#endregion Properties
}
