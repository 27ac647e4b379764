/*
 * Measures the signed angle in degrees, up to 180 either way, between world up and the direction
 * from d1 to d2.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class AngleUtil
{
    public static float AngleV2Up(Vector2 d1, Vector2 d2)
    {
        Vector2 d = d2 - d1;
        float angle = Vector2.Angle(Vector2.up, d);
        if (d.x>0)
        {
            return angle;
        }
        return -angle;
    }
    /// <summary>
    /// Projects onto XY, dropping z, and flips the sign: d = (1,1) gives -45 here but 45 from the
    /// Vector2 overload.
    /// </summary>
    public static float AngleV2Up(Vector3 d1, Vector3 d2)
    {
        Vector2 d = (Vector2)(d2 - d1);
        float angle = Vector2.Angle(Vector2.up, d);
        if (d.x > 0)
        {
            return -angle;
        }
        return angle;
    }
}
