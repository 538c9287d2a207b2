/*
 * Tracks what the player carries on the game screen, ticks its child nodes each frame and routes
 * held items into the firepit. The held-item sprite is updated every frame. The firepit and slider
 * are ticked only once the process delay has run down to zero. Each pickup method sets the held
 * type, stores an index and shows that item's sprite. TryAddItemToFlame uses that stored type and
 * index to call the firepit, and DropItem clears the type and notifies the firepit.
 */
using Godot;
using System;

public partial class GameScreen : Node2D, ISynenoNode
{
    [Export] public Firepit firepit;
    [Export] public PlayerHeldItem playerHeldItem;

    public enum ItemType
    {
        NOTHING,
        WOOD,
        LIGHTER,
        SMOKE_POWDER
    }

    public ItemType typeOfItemHeldByPlayer = ItemType.NOTHING;
    [Export] public ScreenSlider screenSlider;
    private int _woodIndex = 0;
    private int _smokeIndex = 0;

    [Export] private CR_HoldableItemDefs _holdableItems;

    [Export] private BadWeather badWeather;

    /// <summary>
    /// Starting at MaxValue means the countdown in practice never reaches zero, so the firepit and
    /// slider stay unticked until SetProcessDelay sets a finite delay.
    /// </summary>
    private float _processDelayTimeSeconds = Single.MaxValue;

    public void SetProcessDelay(float delayTimeSeconds)
    {
        _processDelayTimeSeconds = delayTimeSeconds;
    }

    public virtual void _ReadyGS()
    {
        DebugLogSystem.Instance.Log("GameScreen _ReadyGS()", DebugLogSystem.LogGroup.CALLSTACK);
        playerHeldItem._ReadyGS();
        screenSlider._ReadyGS();
        firepit._ReadyGS();
    }

    public virtual void _ProcessGS(double delta)
    {
        playerHeldItem._ProcessGS(delta);
        
        // Delayed _processGs, for effect purposes
        if (_processDelayTimeSeconds > 0)
        {
            _processDelayTimeSeconds -= (float)delta;
            // Clamping to zero sends the next frame into the ticking branch. For example, a delay
            // of 1.5 with a delta of 0.5 reaches 0 on the third frame, and ticking starts on the
            // fourth.
            if (_processDelayTimeSeconds < 0) _processDelayTimeSeconds = 0;
        }
        else
        {
            DebugLogSystem.Instance.Log("GameScreen _ProcessGS()", DebugLogSystem.LogGroup.CALLSTACK);
            firepit._ProcessGS(delta);
            screenSlider._ProcessGS(delta);
        }
    }

    public void PickupWood(int index)
    {
        DebugLogSystem.Instance.Log("GameScreen, PickupWood() - index: " + index, DebugLogSystem.LogGroup.UI);
        typeOfItemHeldByPlayer = ItemType.WOOD;

        // The index is kept so that TryAddItemToFlame can look up this wood's fuel value later.
        _woodIndex = index;
        playerHeldItem.Visible = true;
        playerHeldItem.Texture = _holdableItems.woodItems[index].sprite;
    }

    public void PickupSmoke(int index)
    {
        typeOfItemHeldByPlayer = ItemType.SMOKE_POWDER;

        _smokeIndex = index;
        playerHeldItem.Visible = true;
        playerHeldItem.Texture = _holdableItems.smokeItems[index].sprite;
    }

    public void TryAddItemToFlame()
    {
        if (typeOfItemHeldByPlayer == ItemType.WOOD)
        {
            firepit.OnWoodButtonDown(_woodIndex, _holdableItems.woodItems[_woodIndex].fuelValue);
        }

        // The lighter adds no fuel; it only sets the flame scale to half on both axes.
        if (typeOfItemHeldByPlayer == ItemType.LIGHTER)
        {
            firepit.SetFlameScale(Vector2.One * 0.5f);
        }

        // Holding NOTHING matches none of these checks, so the call has no effect.
        if (typeOfItemHeldByPlayer == ItemType.SMOKE_POWDER)
        {
            firepit.OnSmokeAdded();
        }
    }

    public void PickupLighter()
    {
        playerHeldItem.Visible = true;
        typeOfItemHeldByPlayer = ItemType.LIGHTER;
        playerHeldItem.Texture = _holdableItems.lighterItem.sprite;
    }

    public void DropItem()
    {
        DebugLogSystem.Instance.Log("Trying to drop item", DebugLogSystem.LogGroup.GENERIC);
        playerHeldItem.Visible = false;
        typeOfItemHeldByPlayer = ItemType.NOTHING;
        firepit.DropItem();
    }

    public void TriggerBadWeather()
    {
        badWeather.StartTransition();
    }
}
