using UnityEngine;

/// <summary>
/// The spotlight over the boss fight on the main camera: which light (Aidx) and how bright it is.
/// </summary>
public class ProbabilitySpotLight : MonoBehaviour
{
    private int _aidx;
    private int _intensity;

    public void SetAidx(int aidx)
    {
        _aidx = aidx;
    }

    public void SetIntensity(int intensity)
    {
        _intensity = intensity;
    }
}
