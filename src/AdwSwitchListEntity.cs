using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Remote switches; auditVersions lists the app versions that are under store review. Nothing loads
/// it yet, so the list stays empty.
/// </summary>
public class AdwSwitchListEntity
{
    private static AdwSwitchListEntity instance;

    public List<string> auditVersions = new List<string>();

    public static AdwSwitchListEntity GetInstance()
    {
        if (instance == null)
        {
            instance = new AdwSwitchListEntity();
        }
        return instance;
    }

    public bool IsAuditVersion()
    {
        return auditVersions.Contains(Application.version);
    }
}
