// Stand-in for LeanTween's LTSpline (third-party Unity tweening library): a Catmull-Rom path.
using System;
using UnityEngine;

public class LTSpline
{
    // The first and last points only shape the ends; the path runs from pts[1] to pts[pts.Length - 2].
    private Vector3[] pts;
    private float[] segmentEnds; // cumulative share of the path (by chord length) at the end of each segment

    public LTSpline(params Vector3[] pts)
    {
        if (pts == null || pts.Length < 4)
        {
            throw new ArgumentException("LTSpline needs at least 4 points");
        }
        this.pts = (Vector3[])pts.Clone();

        int count = pts.Length - 3;
        segmentEnds = new float[count];
        float total = 0f;
        for (int i = 0; i < count; i++)
        {
            total += Vector3.Distance(pts[i + 1], pts[i + 2]);
            segmentEnds[i] = total;
        }
        for (int i = 0; i < count; i++)
        {
            // A path of zero length is split evenly.
            segmentEnds[i] = total > 0f ? segmentEnds[i] / total : (i + 1f) / count;
        }
    }

    // Point at ratio 0..1 along the path, so that equal ratios cover roughly equal distances.
    internal Vector3 Point(float ratio)
    {
        if (ratio <= 0f)
        {
            return pts[1];
        }
        if (ratio >= 1f)
        {
            return pts[pts.Length - 2];
        }

        int seg = 0;
        while (seg < segmentEnds.Length - 1 && ratio > segmentEnds[seg])
        {
            seg++;
        }
        float segStart = seg == 0 ? 0f : segmentEnds[seg - 1];
        float span = segmentEnds[seg] - segStart;
        float t = span > 0f ? (ratio - segStart) / span : 0f;

        Vector3 p0 = pts[seg], p1 = pts[seg + 1], p2 = pts[seg + 2], p3 = pts[seg + 3];
        float t2 = t * t, t3 = t2 * t;
        return 0.5f * ((2f * p1) + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
    }
}
