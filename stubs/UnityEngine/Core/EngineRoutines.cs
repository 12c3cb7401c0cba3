// Stand-in for Unity's coroutine and Invoke scheduler (no Unity here): steps each coroutine at the frame phase its yield asks for.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.StandIn
{
    public static partial class Engine
    {
        class InvokeEntry
        {
            public MonoBehaviour owner;
            public string name;
            public float due, rate;
            public bool dead;
        }

        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("Coroutine couldn't be started: routine is null"); return null; }
            GameObject go = owner.m_gameObject;
            if (owner.destroyed || Object.IsNull(go) || !go.inScene || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + (go != null ? go.m_name : "") + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = owner, root = routine, methodName = methodName };
            c.stack.Push(routine);
            routines.Add(c);
            Advance(c);
            return c;
        }

        // Runs the routine until its next yield; nested enumerators (CustomYieldInstruction too) run on its stack.
        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e, c.owner);
                    c.done = true;
                    return;
                }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { Finish(c); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                Wait(c, y);
                return;
            }
        }

        // A routine waiting on this one (yield return StartCoroutine(...)) goes on at once, as in Unity.
        static void Finish(Coroutine c)
        {
            c.done = true;
            foreach (Coroutine w in routines.ToArray())
                if (!w.done && w.kind == 4 && ReferenceEquals(w.waitOn, c)) Advance(w);
        }

        static void Wait(Coroutine c, object y)
        {
            int f = Time.frameCount;
            c.waitOn = null;
            if (y is WaitForSeconds w) { c.kind = 1; c.until = Time.time + w.seconds; c.readyFrame = f + 1; }
            else if (y is WaitForFixedUpdate) { c.kind = 2; c.readyFrame = inFrame && phase <= FixedPhase ? f : f + 1; }
            else if (y is WaitForEndOfFrame) { c.kind = 3; c.readyFrame = inFrame && phase < EndOfFrame ? f : f + 1; }
            else if (y is Coroutine other) { c.kind = 4; c.waitOn = other; }
            else if (y is AsyncOperation op) { c.kind = 5; c.waitOn = op; }
            else { c.kind = 0; c.readyFrame = f + 1; }
        }

        static bool Ready(Coroutine c, int at)
        {
            int f = Time.frameCount;
            switch (c.kind)
            {
                case 0: return at == Routines && f >= c.readyFrame;
                case 1: return at == Routines && f >= c.readyFrame && Time.time >= c.until;
                case 2: return at == FixedRoutines && f >= c.readyFrame;
                case 3: return at == EndOfFrame && f >= c.readyFrame;
                case 4: return at == Routines && ((Coroutine)c.waitOn).done;
                default: return at == Routines && ((AsyncOperation)c.waitOn).isDone;
            }
        }

        static void RunRoutines(int at)
        {
            foreach (Coroutine c in routines.ToArray())
                if (!c.done && Ready(c, at)) Advance(c);
            routines.RemoveAll(c => c.done);
        }

        internal static void StopRoutines(MonoBehaviour owner, Predicate<Coroutine> match)
        {
            foreach (Coroutine c in routines)
                if (ReferenceEquals(c.owner, owner) && !c.done && match(c)) c.done = true;
        }

        internal static void AddInvoke(MonoBehaviour owner, string name, float time, float rate)
        {
            invokes.Add(new InvokeEntry { owner = owner, name = name, due = Time.time + time, rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string name)
        {
            foreach (InvokeEntry e in invokes)
                if (ReferenceEquals(e.owner, owner) && (name == null || e.name == name)) e.dead = true;
        }

        internal static bool HasInvoke(MonoBehaviour owner, string name)
        {
            foreach (InvokeEntry e in invokes)
                if (!e.dead && ReferenceEquals(e.owner, owner) && (name == null || e.name == name)) return true;
            return false;
        }

        static void RunInvokes()
        {
            foreach (InvokeEntry e in invokes.ToArray())
            {
                if (e.dead) continue;
                if (Object.IsNull(e.owner)) { e.dead = true; continue; }
                if (Time.time < e.due) continue;
                if (e.rate > 0f) e.due += e.rate;
                else e.dead = true;
                if (FindMethod(e.owner.GetType(), e.name, 0) == null)
                    Debug.LogError("Trying to Invoke method: " + e.owner.GetType().Name + "." + e.name + " couldn't be called.");
                else Call(e.owner, e.name);
            }
            invokes.RemoveAll(e => e.dead);
        }
    }
}
