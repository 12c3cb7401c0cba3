// Stand-in for DOTween's Sequence (no DOTween here): a timeline of nested tweens, intervals and callbacks played as one tween.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            public Tween tween;
            public TweenCallback callback;
            public float start;
            public float lastLocal = -1f;   // the nested tween's time at the last step; -1 = not reached yet
        }

        readonly List<Item> items = new List<Item>();
        internal float lastInsertTime;   // where Join puts the next tween
        float lastTime = -1f;               // sequence time at the last step of this loop

        internal Sequence()
        {
            easeType = Ease.Linear;
        }

        // Tweens may be added only before the sequence starts, and only tweens that are free.
        bool CanAdd(Tween t)
        {
            return active && !startupDone && t != null && t.active && t.sequenceParent == null && !t.startupDone && t != this;
        }

        internal void InsertTween(float time, Tween t, bool join)
        {
            // A tween that cannot be added is dropped without a word in this stub, whereas DOTween
            // logs an error for it.
            if (!CanAdd(t)) return;
            if (t.loops < 0) t.loops = 1;
            t.sequenceParent = this;
            t.playing = true;
            var item = new Item { tween = t, start = time + t.delay };
            t.delay = 0f;
            items.Add(item);
            if (!join) lastInsertTime = time;
            float end = item.start + t.FullDuration;
            if (end > duration) duration = end;
        }

        internal void Prepend(float interval, Tween t)
        {
            if (!active || startupDone || t != null && !CanAdd(t)) return;
            if (t != null && t.loops < 0) t.loops = 1;
            float shift = interval + (t != null ? t.delay + t.FullDuration : 0f);
            foreach (Item it in items) it.start += shift;
            duration += shift;
            lastInsertTime = 0f;
            if (t == null) return;
            t.sequenceParent = this;
            items.Insert(0, new Item { tween = t, start = t.delay });
            t.delay = 0f;
        }

        internal void AddInterval(float interval)
        {
            if (!active || startupDone) return;
            lastInsertTime = duration;
            duration += interval;
        }

        internal void InsertCallback(float time, TweenCallback callback, bool append)
        {
            if (!active || startupDone || callback == null) return;
            if (append) lastInsertTime = time;
            items.Add(new Item { callback = callback, start = time });
            if (time > duration) duration = time;
        }

        internal override void Startup() { }

        internal override void Apply(int loopIdx, float p, bool nestedCallbacks)
        {
            float e = Eased(IsYoyoBack(loopIdx) ? 1f - p : p);
            RunTo(duration * e, nestedCallbacks);
        }

        // Brings every nested tween and callback to sequence time t: forward in order, backward in reverse order.
        void RunTo(float t, bool callbacks)
        {
            float prev = lastTime;
            lastTime = t;
            if (t >= prev)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    Item it = items[i];
                    if (it.callback != null)
                    {
                        if (it.start > prev && it.start <= t && callbacks) DOTween.Fire(it.callback);
                        continue;
                    }
                    if (t < it.start || !it.tween.active) continue;
                    float local = System.Math.Min(t - it.start, it.tween.FullDuration);
                    if (local == it.lastLocal) continue;
                    it.lastLocal = local;
                    it.tween.Goto(local, callbacks, callbacks);
                }
                return;
            }
            for (int i = items.Count - 1; i >= 0; i--)
            {
                Item it = items[i];
                if (it.callback != null)
                {
                    if (it.start <= prev && it.start > t && callbacks) DOTween.Fire(it.callback);
                    continue;
                }
                if (it.lastLocal < 0f || !it.tween.active) continue;
                float local = System.Math.Min(System.Math.Max(t - it.start, 0f), it.tween.FullDuration);
                if (local == it.lastLocal) continue;
                it.lastLocal = local;
                if (local <= 0f) it.tween.ResetToStart();
                else it.tween.Goto(local, callbacks, callbacks);
            }
        }

        // A new Restart loop: nested tweens go back to their start values and callbacks may fire again.
        internal override void OnLoopStart()
        {
            for (int i = items.Count - 1; i >= 0; i--)
            {
                Item it = items[i];
                if (it.tween != null && it.lastLocal >= 0f && it.tween.active) it.tween.ResetToStart();
                it.lastLocal = -1f;
            }
            lastTime = -1f;
        }

        internal override void ResetToStart()
        {
            completedLoops = 0;
            position = 0f;
            isComplete = false;
            OnLoopStart();
        }

        internal override void Kill()
        {
            if (!active) return;
            base.Kill();
            foreach (Item it in items)
                if (it.tween != null) it.tween.Kill();
        }
    }
}
