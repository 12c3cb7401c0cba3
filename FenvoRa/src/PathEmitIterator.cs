using System;
using UnityEngine;

/// <summary>
/// Walks a path at a speed: the point reached after a time, and a clear action at the end.
/// </summary>
public class PathEmitIterator
{
    private readonly Vector3[] _path;
    private readonly float _speed;
    private Action _onClear;

    public PathEmitIterator(Vector3[] path, float speed)
    {
        _path = path;
        _speed = speed;
    }

    public void SetClear(Action onClear)
    {
        _onClear = onClear;
    }

    public float GetPathDuration()
    {
        float length = 0f;
        for (int i = 1; i < _path.Length; i++)
            length += Vector3.Distance(_path[i - 1], _path[i]);
        return _speed > 0f ? length / _speed : 0f;
    }

    /// <summary>
    /// The point on the path after time seconds; past the end it is the last point.
    /// </summary>
    public Vector3 GetPoint(float time)
    {
        float left = time * _speed;
        for (int i = 1; i < _path.Length; i++)
        {
            float step = Vector3.Distance(_path[i - 1], _path[i]);
            if (left <= step)
                return Vector3.Lerp(_path[i - 1], _path[i], step > 0f ? left / step : 1f);
            left -= step;
        }
        return _path[_path.Length - 1];
    }

    public void Clear()
    {
        _onClear?.Invoke();
    }
}
