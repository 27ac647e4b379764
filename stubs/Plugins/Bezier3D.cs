// Stands in for the Bezier3D asset: Bezier3DSpline, a chain of cubic Bezier3DCurves (control points in the spline's local space), walked by arc length.
using System.Collections.Generic;
using UnityEngine;

public class Bezier3DCurve
{
    // a and d are the end points, b and c the handles.
    public readonly Vector3 a, b, c, d;
    readonly float[] _cache;

    internal float length { get { return _cache[_cache.Length - 1]; } }

    // steps: samples taken along the curve to cache its arc length.
    public Bezier3DCurve(Vector3 a, Vector3 b, Vector3 c, Vector3 d, int steps)
    {
        this.a = a;
        this.b = b;
        this.c = c;
        this.d = d;
        _cache = new float[steps + 1];
        Vector3 prev = a;
        for (int i = 1; i <= steps; i++)
        {
            Vector3 p = GetPoint((float)i / steps);
            _cache[i] = _cache[i - 1] + (p - prev).magnitude;
            prev = p;
        }
    }

    internal Vector3 GetPoint(float t)
    {
        float u = 1f - t;
        return a * (u * u * u) + b * (3f * u * u * t) + c * (3f * u * t * t) + d * (t * t * t);
    }

    // Where a handle sits on its end point the tangent there is zero; the chord a->d stands in.
    internal Vector3 GetForward(float t)
    {
        float u = 1f - t;
        Vector3 v = (b - a) * (3f * u * u) + (c - b) * (6f * u * t) + (d - c) * (3f * t * t);
        return (v.sqrMagnitude > 1e-8f ? v : d - a).normalized;
    }

    internal float Dist2Time(float distance)
    {
        int last = _cache.Length - 1;
        for (int i = 1; i <= last; i++)
        {
            if (distance <= _cache[i])
            {
                float span = _cache[i] - _cache[i - 1];
                float f = span > 0 ? (distance - _cache[i - 1]) / span : 0f;
                return (i - 1 + f) / last;
            }
        }
        return 1f;
    }
}

public class Bezier3DSpline : MonoBehaviour
{
    public float totalLength;
    public List<Quaternion?> orientations = new List<Quaternion?>();
    public List<float> AutoKnot = new List<float>();
    List<Bezier3DCurve> _curves = new List<Bezier3DCurve> { new Bezier3DCurve(Vector3.zero, Vector3.zero, Vector3.forward, Vector3.forward, 10) };
    int _cacheDensity = 60;
    bool _closed;

    public float TotalLength
    {
        set { totalLength = value; }
    }

    // A closed spline holds one more curve, the one joining its last knot back to the first.
    public void SetClosed(bool closed)
    {
        if (closed && !_closed)
        {
            Bezier3DCurve last = _curves[_curves.Count - 1], first = _curves[0];
            _curves.Add(Make(last.d, last.d, first.a, first.a));
        }
        else if (!closed && _closed)
            _curves.RemoveAt(_curves.Count - 1);
        _closed = closed;
        Measure();
    }

    public void SetCacheDensity(int density)
    {
        _cacheDensity = density;
        for (int i = 0; i < _curves.Count; i++)
            _curves[i] = Make(_curves[i].a, _curves[i].b, _curves[i].c, _curves[i].d);
        Measure();
    }

    public void SetCurve(int index, Bezier3DCurve curve)
    {
        _curves[index] = Make(curve.a, curve.b, curve.c, curve.d);
        Measure();
    }

    public void AddCurve(Bezier3DCurve curve)
    {
        _curves.Add(Make(curve.a, curve.b, curve.c, curve.d));
        Measure();
    }

    public void Flip()
    {
        _curves.Reverse();
        for (int i = 0; i < _curves.Count; i++)
            _curves[i] = Make(_curves[i].d, _curves[i].c, _curves[i].b, _curves[i].a);
        orientations.Reverse();
        AutoKnot.Reverse();
    }

    public Vector3 GetPoint(float distance)
    {
        float t;
        int i = Locate(distance, out t);
        return transform.TransformPoint(_curves[i].GetPoint(t));
    }

    // Faces along the curve; the up vector follows the knots' orientations where both ends of the curve have one.
    public Quaternion GetOrientation(float distance)
    {
        float t;
        int i = Locate(distance, out t);
        Vector3 up = Vector3.up;
        Quaternion? from = Knot(i), to = Knot(i + 1);
        if (from.HasValue && to.HasValue)
            up = Quaternion.Slerp(from.Value, to.Value, t) * Vector3.up;
        return Quaternion.LookRotation(transform.TransformDirection(_curves[i].GetForward(t)), transform.TransformDirection(up));
    }

    Quaternion? Knot(int index)
    {
        if (_closed)
            index %= _curves.Count;
        return index < orientations.Count ? orientations[index] : null;
    }

    int Locate(float distance, out float t)
    {
        int i = 0;
        while (i < _curves.Count - 1 && distance > _curves[i].length)
        {
            distance -= _curves[i].length;
            i++;
        }
        t = _curves[i].Dist2Time(Mathf.Max(distance, 0f));
        return i;
    }

    Bezier3DCurve Make(Vector3 a, Vector3 b, Vector3 c, Vector3 d)
    {
        return new Bezier3DCurve(a, b, c, d, _cacheDensity);
    }

    void Measure()
    {
        totalLength = 0;
        foreach (Bezier3DCurve curve in _curves)
            totalLength += curve.length;
    }
}
