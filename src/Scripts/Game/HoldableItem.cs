/*
 * Describes a carryable item by id, sprite and fuel amount.
 */
using Godot;
using System;

[GlobalClass]
public partial class HoldableItem : Resource
{
    [Export] public String id;
    [Export] public Texture2D sprite;
    [Export] public float fuelValue;

    /// <summary>
    /// Godot needs a parameterless constructor to create the resource when loading it.
    /// </summary>
    public HoldableItem() : this(null, null, default) { }

    public HoldableItem(String item_id, Texture2D item_sprite, int item_fuelValue)
    {
        id = item_id;
        sprite = item_sprite;
        fuelValue = item_fuelValue;
    }
}
