using System.Collections.Generic;
using UnityEngine;

public class SortInfo
{
    /// <summary>
    /// Plain data holder with public fields for serialized sort and display settings.
    /// </summary>
    public List<string> norSort;
    public List<string> trails;
    public bool xmas;
    public bool sale;
    public string markUrl;
}
