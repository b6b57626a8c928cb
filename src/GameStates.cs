/// <summary>
/// Named game states; GAME_STATE_NONE, being first, is the default value.
/// </summary>
public enum GameStates
{
    GAME_STATE_NONE,
    CHAPTER_SELECT,
    LEVEL_SELECT,
    ACADEMY_PAGE,
    STORE,
}
