using UnityEngine;

public static class Bezier
{
    /// <summary>
    /// Point at t (0 to 1) of the quadratic Bezier from p0 through control point p1 to p2:
    /// (1-t)²·p0 + 2(1-t)t·p1 + t²·p2.
    /// </summary>
    public static Vector2 bezier2(Vector2 p0, Vector2 p1, Vector2 p2, float t)
    {
        float u = 1f - t;
        return u * u * p0 + 2f * u * t * p1 + t * t * p2;
    }
}
