/// <summary>
/// Message types sent through MessageDispatcher; each value is its own name.
/// </summary>
public class Events
{
    /// <summary>
    /// Sent by DataManager.Init once both the level table and the grade table are parsed.
    /// </summary>
    public const string INIT_OK = "INIT_OK";
    public const string CONFIG_INIT_OK = "CONFIG_INIT_OK";
    public const string LEVEL_CHANGED = "LEVEL_CHANGED";
    public const string SCORE_CHANGED = "SCORE_CHANGED";
    public const string CASH_CHANGED = "CASH_CHANGED";
    public const string ENERGY_CHANGED_ADD = "ENERGY_CHANGED_ADD";
    public const string ENERGY_CHANGED_REDUCE = "ENERGY_CHANGED_REDUCE";
    /// <summary>
    /// UIPanelGame.ClickHint sends this only after the hint's keys have been taken.
    /// </summary>
    public const string SHOW_HINT_MESSAGE = "SHOW_HINT_MESSAGE";
    /// <summary>
    /// UIPanelGame restarts its current level on this, but only if a level has started (curLevel
    /// above 0).
    /// </summary>
    public const string RESTART_GAME = "RESTART_GAME";
    public const string BRUSH_MOVEING = "BRUSH_MOVEING";
    public const string BRUSH_CLICK = "BRUSH_CLICK";
    public const string LEVEL_START_DRAG_FIRE = "LEVEL_START_DRAG_FIRE";
}
