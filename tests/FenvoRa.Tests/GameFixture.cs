using System;
using System.Collections.Generic;
using System.IO;
using FenvoRa.Host;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenvoRa.Tests
{
    // Starts the game through the host in a fresh data folder per test, and keeps the log lines.
    public abstract class GameFixture : IDisposable
    {
        protected readonly GameHost Game = new GameHost();
        protected readonly List<string> Log = new List<string>();
        readonly string data = Path.Combine(Path.GetTempPath(), "fenvora-test-" + Guid.NewGuid().ToString("N"));

        protected GameFixture()
        {
            Application.logMessageReceived += OnLog;
            Start();
        }

        // Runs the host's steps in order.
        protected void Run(params string[] steps) { foreach (string step in steps) Game.Run(step); }

        // A fresh run of the program on the same data folder.
        protected void Restart() { Start(); }

        // A new process starts with the language at its default, not the one an earlier test chose, and no user id,
        // and reads its login data from its own data folder.
        void Start()
        {
            typeof(Global).GetField("_language", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, default(E.Language));
            typeof(LocalDataManager).GetField("_instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
            GameManager.delayCheck = false;
            APIConnecter.uid = string.Empty;
            Game.Start(data);
        }

        // A player who has dived before: the fish tutorial is finished, so the stage select dives into Ingame.
        protected static void FinishTutorial()
        {
            DBManager.SetTutorialState(new Dictionary<E.TutorialState, bool> { { E.TutorialState.Tuto_Fish, true } });
        }

        // The game's save sync logs from its own thread too.
        void OnLog(string condition, string stackTrace, LogType type) { lock (Log) Log.Add(condition); }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            // The sync thread ends before its data folder goes.
            (typeof(DBManager).GetField("m_Thread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null) as System.Threading.Thread)?.Join();
            try { Directory.Delete(data, true); } catch (IOException) { }
        }
    }
}
