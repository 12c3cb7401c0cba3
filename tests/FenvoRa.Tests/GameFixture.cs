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

        // A fresh run of the program on the same data folder.
        protected void Restart() { Start(); }

        // A new process starts with the language at its default and no user id, not those an earlier test left.
        void Start()
        {
            typeof(Global).GetField("_language", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, default(E.Language));
            GameManager.delayCheck = false;
            APIConnecter.uid = string.Empty;
            Game.Start(data);
        }

        // A player who has dived before: the fish tutorial is finished, so the stage select dives into Ingame.
        protected static void FinishTutorial()
        {
            DBManager.SetTutorialState(new Dictionary<E.TutorialState, bool> { { E.TutorialState.Tuto_Fish, true } });
        }

        void OnLog(string condition, string stackTrace, LogType type) { Log.Add(condition); }

        public void Dispose()
        {
            Application.logMessageReceived -= OnLog;
            try { Directory.Delete(data, true); } catch (IOException) { }
        }
    }
}
