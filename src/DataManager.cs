using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;
using com.ootii.Messages;

/// <summary>
/// Level and grade tables loaded from Resources/Levels and Resources/Grades.
/// </summary>
public class DataManager
{
    private static DataManager instance;

    public static DataManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new DataManager();
            }
            return instance;
        }
    }

    private List<LevelInfo> listLevel = new List<LevelInfo>();
    private List<GradeInfo> listGrade = new List<GradeInfo>();

    public void Init()
    {
        listLevel = JsonMapper.ToObject<List<LevelInfo>>(LoadText("Levels"));
        listGrade = JsonMapper.ToObject<List<GradeInfo>>(LoadText("Grades"));
        MessageDispatcher.SendMessage(Events.INIT_OK, 0);
    }

    private static string LoadText(string path)
    {
        TextAsset textAsset = Resources.Load<TextAsset>(path);
        return Encoding.UTF8.GetString(textAsset.bytes);
    }

    /// <summary>
    /// Level N is entry N of the table; null outside 1..count.
    /// </summary>
    public LevelInfo GetLevel(int level)
    {
        if (level < 1 || level > listLevel.Count)
        {
            return null;
        }
        return listLevel[level - 1];
    }

    /// <summary>
    /// The grade whose level range holds the current level; outside all ranges, the nearest end one.
    /// </summary>
    public GradeInfo GetCurrentLevelGrade()
    {
        int level = UserData.GetCurrentLevel();
        foreach (GradeInfo grade in listGrade)
        {
            if (level >= grade.MinLevel && level <= grade.MaxLevel)
            {
                return grade;
            }
        }
        return level < listGrade[0].MinLevel ? listGrade[0] : listGrade[listGrade.Count - 1];
    }
}
