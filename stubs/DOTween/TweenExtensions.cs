// Stand-in for DOTween's TweenExtensions (no DOTween here): controlling a made tween (kill, play, rewind...) and asking its state.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null) t.KillFromOutside(complete);
        }

        public static void Complete(this Tween t, bool withCallbacks = false)
        {
            if (t != null) t.Complete(withCallbacks);
        }

        public static void Play(this Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null || t.playing) return;
            if (t.isComplete && !t.isBackwards) return;
            t.playing = true;
            t.pendingPlay = true;
        }

        public static void Pause(this Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null || !t.playing) return;
            t.playing = false;
            DOTween.Fire(t.onPause);
        }

        public static void PlayForward(this Tween t)
        {
            if (t == null || !t.active || t.sequenceParent != null) return;
            t.isBackwards = false;
            t.Play();
        }

        // Back to the start values and paused.
        public static void Rewind(this Tween t, bool includeDelay = true)
        {
            if (t == null || !t.active || t.sequenceParent != null) return;
            t.playing = false;
            t.isBackwards = false;
            t.ResetToStart();
            if (includeDelay) t.elapsedDelay = 0f;
            DOTween.Fire(t.onRewind);
        }

        // Back to the start values and playing again.
        public static void Restart(this Tween t, bool includeDelay = true)
        {
            if (t == null || !t.active || t.sequenceParent != null) return;
            t.isBackwards = false;
            t.ResetToStart();
            if (includeDelay) t.elapsedDelay = 0f;
            t.playing = true;
            t.pendingPlay = true;
        }

        public static bool IsActive(this Tween t) { return t != null && t.active; }

        public static bool IsPlaying(this Tween t) { return t != null && t.active && t.playing; }

        public static float Elapsed(this Tween t, bool includeLoops = true)
        {
            if (t == null) return 0f;
            return includeLoops ? t.FullPosition : t.position;
        }

        // Yield instructions: a coroutine on the updater object that ends when the tween completes, is killed or starts.
        public static YieldInstruction WaitForCompletion(this Tween t)
        {
            if (t == null || !t.active) return null;
            return DOTween.Runner().StartCoroutine(DOTween.WaitWhile(() => t.active && !t.isComplete));
        }

        public static YieldInstruction WaitForKill(this Tween t)
        {
            if (t == null || !t.active) return null;
            return DOTween.Runner().StartCoroutine(DOTween.WaitWhile(() => t.active));
        }
    }
}
