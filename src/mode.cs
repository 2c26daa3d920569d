/// <summary>
/// The part of the application that runs: the main menu, the free mode or the race.
/// </summary>
public enum mode
{
    menu,
    free,
    game
}
