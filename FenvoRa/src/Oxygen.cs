/*
 * Tracks an oxygen amount clamped between zero and a maximum, which Init sets and fills to.
 */
using UnityEngine;

public class Oxygen : MonoBehaviour
{
    private float maxValue;
    private float _curValue;

    private float curValue
    {
        get
        {
            return _curValue;
        }
        set
        {
            _curValue = Mathf.Clamp(value, 0f, maxValue);
        }
    }

    public void Init(float max = 100f)
    {
        maxValue = max;
        // Must come after maxValue is set, because the setter clamps to it; before Init the cap is
        // 0.
        curValue = max;
    }

    /// <summary>
    /// False once the tank is empty.
    /// </summary>
    public bool UseOxygen(float need)
    {
        curValue -= need;
        return curValue > 0f;
    }

    public float GetRemainingOxygen()
    {
        return curValue;
    }

    public float GetMaxOxygen()
    {
        return maxValue;
    }
}
