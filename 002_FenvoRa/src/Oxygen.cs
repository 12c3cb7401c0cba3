using UnityEngine;

public class Oxygen : MonoBehaviour
{
    /// <summary>
    /// Both fields are private and unmarked, so Unity does not serialize them or show them in the
    /// Inspector.
    /// </summary>
    private float maxValue;
    private float _curValue;

    private float curValue
    {
        get
        {
            float result = default(float);
            return result;
        }
        set
        {
        }
    }

    /// <summary>
    /// Calling Init with no argument uses a maximum of 100.
    /// </summary>
    public void Init(float max = 100f)
    {
    }

    public bool UseOxygen(float need)
    {
        bool result = default(bool);
        return result;
    }

    public float GetRemainingOxygen()
    {
        float result = default(float);
        return result;
    }

    public float GetMaxOxygen()
    {
        float result = default(float);
        return result;
    }
}
