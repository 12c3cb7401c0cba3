using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells that a limit can't be extended any more, with the extensions left of the total.
/// </summary>
public class PopExtendLimit : MonoBehaviour
{
    public Text txtCount;

    public void Init(int remain, int total)
    {
        txtCount.text = remain + "/" + total;
    }
}
