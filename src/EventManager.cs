/// <summary>
/// The game's events. Senders call Dispatch, listeners subscribe with AddListener and leave with
/// RemoveListener in OnDestroy, because the events outlive every scene.
/// </summary>
public static class EventManager
{
    // Race
    public static readonly GameEvent NEW_COLLISION_WITH_BUOY = new GameEvent();
    public static readonly GameEvent ACTIVATE_NEXT_PASSAGE = new GameEvent();
    public static readonly GameEvent ALL_PASSAGES_PASSED = new GameEvent();
    public static readonly FloatEvent GAME_IS_FINISHED = new FloatEvent();
    public static readonly PointsEvent NEW_ADD_POINTS_AND_COMBO = new PointsEvent();
    public static readonly TimeBonusEvent TIME_BONUS_CALCULATED = new TimeBonusEvent();

    // Controls, values from -1 to 1 (revolutions 0 to 1)
    public static readonly FloatEvent NEW_DRVPITCH1_VALUE = new FloatEvent();
    public static readonly FloatEvent NEW_DRVPITCH2_VALUE = new FloatEvent();
    public static readonly FloatEvent NEW_REV1_VALUE = new FloatEvent();
    public static readonly FloatEvent NEW_REV2_VALUE = new FloatEvent();
    public static readonly FloatEvent NEW_RUDDER1_VALUE = new FloatEvent();
    public static readonly FloatEvent NEW_RUDDER2_VALUE = new FloatEvent();
}
