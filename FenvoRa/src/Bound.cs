using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Bound : MonoBehaviour
{
    public enum OutPosition
    {
        Top,
        Bottom,
        Left,
        Right,
        None
    }
    [SerializeField]
    private Transform _leftTop;
    [SerializeField]
    private Transform _rightBottom;
    
    public float Top => _leftTop.position.y;
    public float Bottom => _rightBottom.position.y;
    public float Left => _leftTop.position.x;
    public float Right => _rightBottom.position.x;

    /// <summary>
    /// 해당 위치가 범위 내에있는지 확인합니다.
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public bool InBound(Vector3 position)
    {
        // Both edges on the Y axis count as outside, but only the right edge on X; the left edge
        // is inside.
        if(_leftTop.position.y <= position.y || position.y <= _rightBottom.position.y || position.x < _leftTop.position.x || _rightBottom.position.x <= position.x)
            return false;
        
        return true;
    }

    /// <summary>
    /// 현재 범위 외부의 어느공간에 있는지 확인합니다.
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public OutPosition GetOutPosition(Vector3 position)
    {
        // Checks run in the order top, bottom, left, right, so a corner point reports Top or
        // Bottom.
        if (_leftTop.position.y <= position.y)
            return OutPosition.Top;
        if (position.y <= _rightBottom.position.y)
            return OutPosition.Bottom;
        if (position.x < _leftTop.position.x)
            return OutPosition.Left;
        if (_rightBottom.position.x <= position.x)
            return OutPosition.Right;

        return OutPosition.None;
    }

    /// <summary>
    /// 게임 화면에서 클릭하는 버튼의 타입이 LeftTop 인지, RightBottom 인지 판단하여 boolean 을 반환합니다.
    /// </summary>
    /// <param name="position"></param>
    /// <returns></returns>
    public bool InLeft(Vector3 position)
    {
        var valueY = Mathf.Abs(Bottom - Top);
        var valueX = Mathf.Abs(Left - Right);

        // True only in the upper-left quarter, e.g. for Top 10, Bottom 0, Left 0, Right 20 the
        // point must have y above 5 and x below 10.
        return Top - valueY / 2 < position.y && position.x < Left + valueX / 2;
    }

    /// <summary>
    /// 현재 범위 안에서 랜덤한 위치를 반환합니다.
    /// </summary>
    /// <returns></returns>
    public Vector3 GetRandomPosInBound()
    {
        var x = Random.Range(Left, Right);
        var y = Random.Range(Bottom, Top);

        // x and y come from world positions but z comes from the local position, so the result
        // mixes spaces unless the markers' parent is at the origin.
        return new Vector3(x, y, _rightBottom.localPosition.z);
    }
    
    /// <summary>
    /// 현재 범위 왼쪽 벽에서 랜덤한 위치를 반환합니다.
    /// </summary>
    /// <returns></returns>
    public Vector3 GetRandomPosInLeftWall()
    {
        // This wall uses the local x, while the random y uses world values.
        var x = _leftTop.localPosition.x;
        var y = Random.Range(Bottom, Top);

        return new Vector3(x, y, _rightBottom.localPosition.z);
    }
    
    /// <summary>
    /// 현재 범위 오른쪽 벽에서 랜덤한 위치를 반환합니다.
    /// </summary>
    /// <returns></returns>
    public Vector3 GetRandomPosInRightWall()
    {
        var x = _rightBottom.localPosition.x;
        var y = Random.Range(Bottom, Top);

        return new Vector3(x, y, _rightBottom.localPosition.z);
    }
    
    /// <summary>
    /// 현재 범위 하단 벽에서 랜덤한 위치를 반환합니다.
    /// </summary>
    /// <returns></returns>
    public Vector3 GetRandomPosInBottomWall()
    {
        var x = Random.Range(Left, Right);
        var y = _rightBottom.localPosition.y;

        return new Vector3(x, y, _rightBottom.localPosition.z);
    }
    
    /// <summary>
    /// 현재 범위 상단 벽에서 랜덤한 위치를 반환합니다.
    /// </summary>
    /// <returns></returns>
    public Vector3 GetRandomPosInTopWall()
    {
        var x = Random.Range(Left, Right);
        var y = _leftTop.localPosition.y;

        return new Vector3(x, y, _rightBottom.localPosition.z);
    }

    /// <summary>
    /// 현재 위치를 범위 내로 제한합니다.
    /// </summary>
    /// <param name="pos"></param>
    public Vector3 Clamp(Vector3 pos)
    {
            
        var x = Mathf.Clamp(pos.x, Left, Right);
        var y = Mathf.Clamp(pos.y, Bottom, Top);

        return new Vector3(x, y, pos.z);
    }
    
    public Vector3 ClampY(Vector3 pos, float padding = 0)
    {
        // A padding larger than half the height makes the range invert, so the result is no longer
        // inside the bound.
        var y = Mathf.Clamp(pos.y, Bottom + padding, Top - padding);

        return new Vector3(pos.x, y, _rightBottom.localPosition.z);
    }

    public (Vector3, Vector3) GetRandomPosAndNormalInWall()
    {
        var pos = Vector3.zero;
        var normal = Vector3.zero;

        // The integer overload excludes the upper bound, so this picks one of the four walls 1 to
        // 4. Each normal points inward.
        switch (Random.Range(1, 5))
        {
            case 1 :
                pos = GetRandomPosInTopWall();  
                normal = new Vector3(0, -1, 0);
                break;
            case 2 :
                pos = GetRandomPosInBottomWall();  
                normal = new Vector3(0, 1, 0);;
                break;
            case 3 :
                pos = GetRandomPosInLeftWall();  
                normal = new Vector3(1, 0, 0);;
                break;
            case 4 :
                pos = GetRandomPosInRightWall();  
                normal = new Vector3(-1, 0, 0);;
                break;
        }

        return (pos, normal);
    }
    /// <summary>
    /// A random point inside the bound, on the plane z = 0.
    /// </summary>
    public Vector3 GetRandomPoint2D()
    {
        return new Vector3(Random.Range(Left, Right), Random.Range(Bottom, Top), 0f);
    }

    public Bound() { }

    /// <summary>
    /// A bound made in code: the line at height y across the x range.
    /// </summary>
    public Bound(float y, FloatRange x)
    {
        bounds = new Bounds(new Vector3(x.GetPercentage(0.5f), y), new Vector3(x.Max - x.Min, 0f));
    }

    public Bounds bounds { get; private set; }
}
