using UnityEngine;

/// <summary>
/// Full-screen distortion shown over the dive; target.intensity is how strong it is.
/// </summary>
public class ClickDistortPanel : MonoBehaviour
{
    [System.Serializable]
    public class Target
    {
        public float intensity;
    }

    public Target target = new Target();
}
