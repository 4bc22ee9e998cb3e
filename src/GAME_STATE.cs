/// <summary>
/// Four states, valued 0 to 3 in declared order.
/// </summary>
public enum GAME_STATE
{
    PRESS_TO_START,
    GAME,
    PAUSE,
    END_GAME
}
