// Stand-in for the engine's touch input through the EventSystem's input module (no screen here): a touch on an object
// sends its IPointer*/drag handlers the events the input module would.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.StandIn
{
    public static class Pointer
    {
        // Pointer down, up and click with one event at the object's screen position, or at the given screen point.
        public static void Tap(GameObject go, Vector2? at = null)
        {
            PointerEventData e = NewEvent(go, at ?? ScreenPosition(go));
            SendDown(go, e);
            SendUp(go, e);
            e.clickCount = 1;
            Send<IPointerClickHandler>(go, h => h.OnPointerClick(e));
            EventSystem.current.pointerOver = null;
        }

        public static void Down(GameObject go)
        {
            SendDown(go, NewEvent(go, ScreenPosition(go)));
        }

        public static void Up(GameObject go)
        {
            SendUp(go, NewEvent(go, ScreenPosition(go)));
            EventSystem.current.pointerOver = null;
        }

        // Begin drag at from, `steps` drag events along the line to `to`, then end drag.
        public static void Drag(GameObject go, Vector2 from, Vector2 to, int steps)
        {
            PointerEventData e = NewEvent(go, from);
            e.pointerDrag = go;
            Send<IBeginDragHandler>(go, h => h.OnBeginDrag(e));
            e.dragging = true;
            int n = Math.Max(1, steps);
            for (int i = 1; i <= n; i++)
            {
                Vector2 p = Vector2.Lerp(from, to, (float)i / n);
                e.delta = p - e.position;
                Move(e, p);
                Send<IDragHandler>(go, h => h.OnDrag(e));
            }
            e.dragging = false;
            Send<IEndDragHandler>(go, h => h.OnEndDrag(e));
            EventSystem.current.pointerOver = null;
        }

        private static void SendDown(GameObject go, PointerEventData e)
        {
            e.pressPosition = e.position;
            e.pointerPress = go;
            Send<IPointerDownHandler>(go, h => h.OnPointerDown(e));
        }

        private static void SendUp(GameObject go, PointerEventData e)
        {
            e.pointerPress = go;
            Send<IPointerUpHandler>(go, h => h.OnPointerUp(e));
        }

        private static PointerEventData NewEvent(GameObject go, Vector2 position)
        {
            EventSystem es = EventSystem.current;
            PointerEventData e = new PointerEventData(es) { pointerId = 0, button = PointerEventData.InputButton.Left };
            e.pointerEnter = go;
            e.pointerCurrentRaycast = new RaycastResult { gameObject = go, screenPosition = position };
            Move(e, position);
            e.pressPosition = position;
            if (IsUI(go)) es.pointerOver = go;
            return e;
        }

        private static void Move(PointerEventData e, Vector2 position)
        {
            e.position = position;
            Engine.MousePosition = position;
        }

        // A UI object's world position is its screen position (overlay canvas); a scene object is seen through the main camera.
        private static Vector2 ScreenPosition(GameObject go)
        {
            Vector3 p = go.transform.position;
            Camera cam = Camera.main;
            if (IsUI(go) || cam == null) return p;
            return cam.WorldToScreenPoint(p);
        }

        // Under a canvas, or itself a UI component (every object here has a RectTransform, so that tells nothing).
        private static bool IsUI(GameObject go)
        {
            return go.GetComponentInParent<Canvas>() != null || go.GetComponent<UIBehaviour>() != null;
        }

        // Calls every active, enabled handler on the object; with none there, the nearest parent that has one gets it (as the event system does).
        private static void Send<T>(GameObject go, Action<T> call) where T : class, IEventSystemHandler
        {
            for (Transform t = go.transform; t != null; t = t.parent)
            {
                List<T> handlers = new List<T>();
                foreach (MonoBehaviour b in t.GetComponents<MonoBehaviour>())
                {
                    if (b is T h && b.isActiveAndEnabled) handlers.Add(h);
                }
                if (handlers.Count == 0) continue;
                foreach (T h in handlers) call(h);
                return;
            }
        }
    }
}
