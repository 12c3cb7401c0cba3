// Stand-in for the Unity player itself (no Unity here): the control surface tests and the host use to reset, run frames, load scenes and feed input.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SceneManagement;

namespace UnityEngine.StandIn
{
    public static partial class Engine
    {
        // Frame phases, in order.
        const int Outside = 0, StartPhase = 1, FixedPhase = 2, FixedRoutines = 3, UpdatePhase = 4, Routines = 5, Invokes = 6, LatePhase = 7, EndOfFrame = 8, Closing = 9;
        static int phase;
        static bool inFrame;

        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static Vector3 MousePosition { get; set; }
        public static bool QuitRequested { get; set; }

        // Run after LateUpdate and WaitForEndOfFrame, before the deferred Destroy.
        public static event Action OnFrameEnd;

        // Run at the end of Reset, for stand-ins that keep state of their own.
        public static event Action OnReset;

        public static void Reset(string dataPath)
        {
            inFrame = false;
            phase = Outside;
            capture = null;
            foreach (GameObject go in LiveObjects())
                if (go.transform.parentT == null) DestroyGameObject(go);
            objects.Clear();
            pending.Clear();
            timed.Clear();
            routines.Clear();
            invokes.Clear();
            scenes.Clear();
            sceneOrder.Clear();
            asyncLoads.Clear();
            pendingLoad = null;
            active = default(Scene);
            Time.Reset();
            Input.Reset();
            MousePosition = new Vector3(0f, 0f, 0f);
            QuitRequested = false;
            Resources.Clear();
            Directory.CreateDirectory(dataPath);
            Application.dataDir = dataPath;
            PlayerPrefs.Reload();
            OnReset?.Invoke();
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        public static void Frame()
        {
            if (inFrame) throw new InvalidOperationException("Engine.Frame called from inside a frame");
            inFrame = true;
            try
            {
                Time.Advance();
                Input.BeginFrame();
                RunAsyncLoads();
                phase = StartPhase;
                StartPass();
                phase = FixedPhase;
                if (Time.timeScale > 0f)
                {
                    Pass("FixedUpdate");
                    Physics2D.Step(Time.fixedDeltaTime);
                    phase = FixedRoutines;
                    RunRoutines(FixedRoutines);
                }
                phase = UpdatePhase;
                Pass("Update");
                phase = Routines;
                RunRoutines(Routines);
                phase = Invokes;
                RunInvokes();
                phase = LatePhase;
                Pass("LateUpdate");
                phase = EndOfFrame;
                RunRoutines(EndOfFrame);
                phase = Closing;
                if (OnFrameEnd != null)
                    foreach (Action hook in OnFrameEnd.GetInvocationList())
                    {
                        try { hook(); }
                        catch (Exception e) { Debug.LogException(e); }
                    }
                RunDestroys();
                if (pendingLoad != null)
                {
                    string name = pendingLoad;
                    pendingLoad = null;
                    LoadNow(name);
                }
            }
            finally
            {
                inFrame = false;
                phase = Outside;
            }
        }

        // Input.GetKey/GetKeyDown report the key during the next frame.
        public static void HoldKey(KeyCode k) { Input.next.Add((int)k); }

        // Sends OnApplicationPause(paused) to every active behaviour, as the phone going to the background would.
        public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }

        public static void RegisterScene(string name, Type[] roots, Action setup = null)
        {
            if (!scenes.ContainsKey(name)) sceneOrder.Add(name);
            scenes[name] = new SceneEntry { roots = roots ?? new Type[0], setup = setup };
        }
    }
}
