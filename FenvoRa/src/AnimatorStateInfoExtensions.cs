using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class AnimatorStateInfoExtensions
{
    public static IEnumerator WaitForComplete(this Animator animator, float targetTime = 1)
    {
        // Records whether the state was ever unfinished when the wait started.
        var mashedClip = false;
        while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < targetTime)
        {
            mashedClip = true;
            yield return null;
        }
        // 왜 눌렀을 때 달리다가 완료되는 타이밍이 있을 수도 있는 의문이 있으니까 기다림.
        if (mashedClip == false)
            yield return null;
    }
}
