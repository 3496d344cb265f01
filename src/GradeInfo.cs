/// <summary>
/// A player grade from Resources/Grades: the levels from MinLevel to MaxLevel have this grade.
/// </summary>
public class GradeInfo
{
    private const string SPRITE_PATH_DEFAULT = "Textures/Grade/grade_default";

    public int Grade;
    public string Name;
    public int MinLevel;
    public int MaxLevel;
    public string SpritePath;

    /// <summary>
    /// Resources path (no extension) of this grade's picture.
    /// </summary>
    public string GetSpriteLevelPath()
    {
        return SpritePath;
    }

    public string GetSpriteLevelPathDefault()
    {
        return SPRITE_PATH_DEFAULT;
    }
}
