/*
 * Level puzzle data deserialized from JSON with LitJson: idioms, grid positions in parallel
 * posx/posy lists, and the indices that are answers. Grid size and cell coordinates are normalized
 * to zero-based. If any coordinate is 0 the data is taken as zero-based; otherwise it is treated
 * as one-based and shifted down by 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class WordLevelInfo
{
    public List<string> word;//历史遗留问题，字段名已经没有用了，按iidiom计算
    public List<int> barrier;
    public List<string> idiom;
    public List<int> posx;
    public List<int> posy;
   
    public List<int> answer;
    public int id;

    /// <summary>
    /// json 转对象
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public static WordLevelInfo JsonToObject(string json)
    {
        return LitJson.JsonMapper.ToObject<WordLevelInfo>(json);
    }

    public string toJsonString()
    {
        // Serializes with JsonUtility, while JsonToObject reads with LitJson.
        return JsonUtility.ToJson(this);
    }

    /// <summary>
    /// 判断是否是答案，需要弹出输入框
    /// </summary>
    /// <param name="index">索引</param>
    /// <returns></returns>
    public bool IsAnswer(int index)
    {
        return this.answer.Contains(index);
    }

    /// <summary>
    /// 获取矩阵的大小
    /// </summary>
    /// <returns></returns>
    public int GetMaxRowColumn()
    {
        int row = GetMaxRow();
        int col = GetMaxColumn();
        // Takes the larger of the highest row and column index. Zero-based data has one more cell
        // than its max: e.g. max 4 with a 0 present gives 5, while one-based max 4 gives 4.
        int count = row < col ? col : row;

        if (!HasZeorIndex())
        {
            return count;
        }
        else
        {
            return count + 1;
        }
    }

    /// <summary>
    /// 获取行数
    /// </summary>
    /// <returns>行数</returns>
    public int GetMaxRow()
    {
        // Starts at -1, so an empty posx gives -1.
        int maxIndex = -1;
        for (int i = 0; i < posx.Count; ++i)
        {
            if (posx[i] > maxIndex)
            {
                maxIndex = posx[i];
            }
        }

        return maxIndex;
    }
    /// <summary>
    /// 获取列数
    /// </summary>
    /// <returns>列数</returns>
    public int GetMaxColumn()
    {
        int maxIndex = -1;
        for (int i = 0; i < posy.Count; ++i)
        {
            if (posy[i] > maxIndex)
            {
                maxIndex = posy[i];
            }
        }
        return maxIndex;
    }

    public int GetPosX(int index)
    {
        // Zero-based data is used as is; one-based data is shifted, e.g. posx 3 becomes 2.
        if (HasZeorIndex())
        {
            return posx[index];
        }
        return posx[index] - 1;
    }

    public int GetPosY(int index)
    {
        if (HasZeorIndex())
        {
            return posy[index];
        }
        return posy[index] - 1;
    }

    /// <summary>
    /// 是否有0号索引
    /// </summary>
    /// <returns>bool</returns>
    public bool HasZeorIndex()
    {
        if (posx.Contains(0))
        {
            return true;
        }
        if (posy.Contains(0))
        {
            return true;
        }

        return false;
    }


    public WordCheckState CheckAnswer(string _word1, string _word2, string _word3, string _word4)
    {
        // Fewer than four characters in total is UNSURE; a complete string is OK only if it is one
        // of the level's idioms.
        string result = _word1 + _word2 + _word3 + _word4;
        if (result.Length < 4)
        {
            return WordCheckState.UNSURE;
        }


        if (!this.idiom.Contains(result))
        {
            return WordCheckState.ERROR;
        }


        return WordCheckState.OK;
    }

}
