using UnityEngine;

/// <summary>
/// Settings of the dream stage: how much air each bubble size gives back.
/// </summary>
public class DreamStageManager : MonoBehaviour
{
    private static DreamStageManager _inst;
    public static DreamStageManager Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = FindObjectOfType<DreamStageManager>();
                if (_inst == null)
                    _inst = new GameObject("DreamStageManager").AddComponent<DreamStageManager>();
            }
            return _inst;
        }
    }

    // One range per DreamStageAirBubble.Size, in its order.
    [SerializeField]
    private StageAirRecoverRate[] _airRecoverRates =
    {
        new StageAirRecoverRate(1f, 3f),
        new StageAirRecoverRate(2f, 6f),
        new StageAirRecoverRate(3f, 9f)
    };

    public StageAirRecoverRate GetAirRecoverRate(DreamStageAirBubble.Size size)
    {
        return _airRecoverRates[(int)size];
    }
}
