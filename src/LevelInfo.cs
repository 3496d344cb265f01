/// <summary>
/// One level from Resources/Levels: its number, the name of its level prefab and the question shown
/// above it.
/// </summary>
public class LevelInfo
{
    public int level;
    public string prefab;
    public string question;
}
