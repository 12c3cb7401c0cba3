// Drives the game the way the engine would: runtime-init methods, the first scene, frames and the host's steps.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;

namespace FenvoRa.Host
{
    public class GameHost
    {
        public static readonly Assembly Game = typeof(E).Assembly;

        public void Start(string dataPath)
        {
            Engine.Reset(dataPath);
            SceneTable.Register();
            // As the engine does: BeforeSceneLoad methods, the first scene (Awake/OnEnable), then the
            // AfterSceneLoad ones (Unity's default) before the first frame's Start.
            RuntimeInit(RuntimeInitializeLoadType.BeforeSceneLoad);
            SceneManager.LoadScene("Title");
            RuntimeInit(RuntimeInitializeLoadType.AfterSceneLoad);
        }

        static void RuntimeInit(RuntimeInitializeLoadType when)
        {
            var methods = Game.GetTypes()
                .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == when);
            foreach (MethodInfo method in methods)
                Invoke(() => method.Invoke(null, null));
        }

        public void Run(string step)
        {
            int colon = step.IndexOf(':');
            string verb = colon < 0 ? step : step.Substring(0, colon);
            string arg = colon < 0 ? "" : step.Substring(colon + 1);
            switch (verb)
            {
                case "frames": Engine.Frames(int.Parse(arg)); break;
                case "scene": SceneManager.LoadScene(arg); Engine.Frame(); break;
                case "call": Call(arg); Engine.Frame(); break;
                case "tap":
                    // tap:Target@x/y touches the screen point x/y instead of the target's own position.
                    string[] at = arg.Split('@');
                    UnityEngine.StandIn.Pointer.Tap(Target(at[0]), at.Length > 1 ? (Vector2)Convert(at[1], typeof(Vector2)) : null);
                    Engine.Frame();
                    break;
                case "drag": Drag(arg); Engine.Frame(); break;
                case "pause": Engine.Pause(bool.Parse(arg)); Engine.Frame(); break;
                case "key":
                    foreach (string key in arg.Split('+'))
                        Engine.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), key));
                    Engine.Frame();
                    break;
                case "swipe":
                    // The mouse pressed at x,y, moved by dx,dy while held, then let go: a frame each.
                    float[] v = arg.Split(',').Select(x => float.Parse(x, CultureInfo.InvariantCulture)).ToArray();
                    Engine.MousePosition = new Vector3(v[0], v[1]);
                    Engine.HoldMouse(0);
                    Engine.Frame();
                    Engine.MousePosition = new Vector3(v[0] + v[2], v[1] + v[3]);
                    Engine.HoldMouse(0);
                    Engine.Frame();
                    Engine.Frame();
                    break;
                default: throw new ArgumentException("unknown step: " + step);
            }
        }

        // drag:Path:dx,dy: a drag on the GameObject at that path, from its position by (dx, dy) in ten moves.
        // The GameObject at a path like Parent/Child, or the scene's object of a type.
        GameObject Target(string path)
        {
            return path.Contains('/') ? GameObject.Find(path) ?? throw new InvalidOperationException("no " + path + " in the scene") : Find(path).gameObject;
        }

        // Pointer down on the object (a type or a path, as for tap:), a drag by dx,dy screen units from its screen position in ten moves within one frame, then up.
        void Drag(string spec)
        {
            int at = spec.LastIndexOf(':');
            GameObject go = Target(spec.Substring(0, at));
            UnityEngine.StandIn.Pointer.Down(go);
            Vector2 from = Input.mousePosition;
            UnityEngine.StandIn.Pointer.Drag(go, from, from + (Vector2)Convert(spec.Substring(at + 1).Replace(',', '/'), typeof(Vector2)), 10);
            UnityEngine.StandIn.Pointer.Up(go);
        }

        public object Call(string spec)
        {
            string[] parts = spec.Split(new[] { ':' }, 2);
            int dot = parts[0].LastIndexOf('.');
            Type type = TypeOf(parts[0].Substring(0, dot));
            string name = parts[0].Substring(dot + 1);
            string[] args = parts.Length > 1 && parts[1].Length > 0 ? parts[1].Split(',') : new string[0];
            if (Refused.Any(r => (type.Name + "." + name + ":" + (parts.Length > 1 ? parts[1] : "")).StartsWith(r)))
            {
                Debug.Log("[host] refused: " + spec + " (only the billing plugin's answer gives a purchase)");
                return null;
            }
            MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null && type.GetField(name, BindingFlags.Public | BindingFlags.Static)?.GetValue(null) is Delegate hook)
            {
                // A static hook the code publishes (a delegate field), called as its users would; missing callbacks pass none.
                ParameterInfo[] hookParams = hook.GetType().GetMethod("Invoke").GetParameters();
                return Invoke(() => hook.DynamicInvoke(hookParams.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType) : null).ToArray()));
            }
            if (method == null)
                throw new ArgumentException("no method " + spec);
            object target = method.IsStatic ? null : typeof(Component).IsAssignableFrom(type) ? Find(type.Name, true)
                : type.GetProperty("Current", BindingFlags.Public | BindingFlags.Static).GetValue(null);
            object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            return Invoke(() => method.Invoke(target, values));
        }

        // What answers a purchase or gives what it gives: the billing callbacks, a paid product's reward, the paid flags.
        static readonly string[] Refused = { "IapCallbacks.OnBuySuccess:", "IapCallbacks.OnRestore:", "IAP.OnBuyProductSuccess:", "LCUser.SetInt:PlayerFlag_", "LCUser.SetBool:PlayerFlag_" };

        public static Type TypeOf(string name)
        {
            return Game.GetTypes().FirstOrDefault(t => t.FullName == name || t.Name == name)
                ?? throw new ArgumentException("no type " + name);
        }

        // The scene's active object of that type; for a call, a hidden one when none is active (as code holding it would call it).
        public static Component Find(string typeName, bool orHidden = false)
        {
            var found = UnityEngine.Object.FindObjectOfType(TypeOf(typeName)) as Component;
            if (found == null && orHidden)
                found = UnityEngine.Object.FindObjectOfType(TypeOf(typeName), true) as Component;
            if (found == null)
                throw new InvalidOperationException("no " + typeName + " in the scene");
            return found;
        }

        static object Convert(string text, Type type)
        {
            if (type.IsEnum) return Enum.Parse(type, text);
            if (typeof(Delegate).IsAssignableFrom(type)) return null;
            if (type == typeof(Vector2)) { string[] xy = text.Split('/'); return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture)); }
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        static object Invoke(Func<object> call)
        {
            try { return call(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }
    }
}
