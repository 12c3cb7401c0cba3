using System.Collections;
using UnityEngine;

/// <summary>
/// The screen fader between scenes: SetFade moves the fade colour to the target over half a
/// second; isColorCompleted tells when it got there.
/// </summary>
public class ScreenFader
{
    public Color allBlackFade = Color.black;
    public Color color = Color.clear;
    public bool isColorCompleted;

    public IEnumerator SetFade(Color target)
    {
        isColorCompleted = false;
        Color from = color;
        for (float t = 0f; t < 1f; t += Time.deltaTime / 0.5f)
        {
            color = Color.Lerp(from, target, t);
            yield return null;
        }
        color = target;
        isColorCompleted = true;
    }
}
