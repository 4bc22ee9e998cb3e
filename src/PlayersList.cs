/// <summary>
/// Eight players, whose int values 0 to 7 index the controls and colours.
/// </summary>
public enum PlayersList
{
    Player1,
    Player2,
    Player3,
    Player4,
    Player5,
    Player6,
    Player7,
    Player8
}
