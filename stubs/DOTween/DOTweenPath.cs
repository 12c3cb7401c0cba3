// Stand-in for DOTween's DOTweenPath component (no DOTween here): moves its transform along waypoints set on the component.
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenPath : MonoBehaviour
    {
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType = LoopType.Restart;
        public string id = "";
        public bool isLocal;
        public bool isRelative;
        public bool autoPlay = true;
        public bool autoKill = true;
        public PathType pathType = PathType.Linear;
        public List<Vector3> wps = new List<Vector3>();   // the waypoints after the start position
        public Tween tween;

        PathData path;

        private void Start()
        {
            if (autoPlay) DOPlay();
        }

        Vector3 Current { get { return isLocal ? transform.localPosition : transform.position; } }

        // The path from the given start through the waypoints (offsets from the start when relative).
        PathData Build(Vector3 start)
        {
            var points = new List<Vector3> { start };
            foreach (Vector3 p in wps) points.Add(isRelative ? start + p : p);
            return new PathData(points, pathType);
        }

        // The tween of this path, made from the current position when there is none alive; its target is this component.
        public Tween GetTween()
        {
            if (tween != null && tween.active) return tween;
            path = Build(Current);
            PathData made = path;
            Transform tr = transform;
            TweenerCore<Vector3> t = isLocal
                ? ShortcutExtensions.PathTween(this, () => tr.localPosition, v => tr.localPosition = v, duration, _ => made)
                : ShortcutExtensions.PathTween(this, () => tr.position, v => tr.position = v, duration, _ => made);
            t.SetEase(easeType).SetLoops(loops, loopType).SetDelay(delay).SetAutoKill(autoKill).SetId(id);
            t.playing = false;
            tween = t;
            return tween;
        }

        public void DOPlay() { GetTween().Play(); }

        public void DORestart() { GetTween().Restart(); }

        public void DORestartById(string id) { if (this.id == id) DORestart(); }

        // The point at perc (0..1) along the path, at constant speed.
        public Vector3 GetPoint(float perc, bool convertToConstantPerc = false)
        {
            PathData p = tween != null && tween.active && path != null ? path : Build(Current);
            return p.GetPoint(perc);
        }
    }
}
