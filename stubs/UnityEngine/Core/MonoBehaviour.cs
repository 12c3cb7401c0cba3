// Stand-in for UnityEngine's MonoBehaviour (no Unity here): coroutines, Invoke, print; its messages are called by Engine.
using System;
using System.Collections;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableCalled;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine, null); }

        public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Engine.FindMethod(GetType(), methodName, value == null ? 0 : 1) ?? Engine.FindMethod(GetType(), methodName, 1 - (value == null ? 0 : 1));
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            IEnumerator routine;
            try { routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (System.Reflection.TargetInvocationException e) { Debug.LogException(e.InnerException, this); return null; }
            return Engine.StartRoutine(this, routine, methodName);
        }

        public void StopCoroutine(Coroutine routine) { Engine.StopRoutines(this, c => c == routine); }

        public void StopCoroutine(IEnumerator routine) { Engine.StopRoutines(this, c => c.root == routine); }

        public void StopCoroutine(string methodName) { Engine.StopRoutines(this, c => c.methodName == methodName); }

        public void StopAllCoroutines() { Engine.StopRoutines(this, c => true); }

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }

        public void CancelInvoke() { Engine.CancelInvokes(this, null); }

        public void CancelInvoke(string methodName) { Engine.CancelInvokes(this, methodName); }

        public bool IsInvoking() { return Engine.HasInvoke(this, null); }

        public bool IsInvoking(string methodName) { return Engine.HasInvoke(this, methodName); }
    }
}
