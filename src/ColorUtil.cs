using System.Globalization;
using UnityEngine;

public class ColorUtil
{
    /// <summary>
    /// "RRGGBB" or "RRGGBBAA" (an optional leading '#') to a Color with 0..1 channels; alpha defaults to 1.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        hex = hex.TrimStart('#');
        float r = byte.Parse(hex.Substring(0, 2), NumberStyles.HexNumber) / 255f;
        float g = byte.Parse(hex.Substring(2, 2), NumberStyles.HexNumber) / 255f;
        float b = byte.Parse(hex.Substring(4, 2), NumberStyles.HexNumber) / 255f;
        float a = 1f;
        if (hex.Length >= 8)
        {
            a = byte.Parse(hex.Substring(6, 2), NumberStyles.HexNumber) / 255f;
        }
        return new Color(r, g, b, a);
    }
}
