using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs queued actions once their condition holds; the conditions are checked every frame, in the
/// order the actions were queued, and each action runs once.
/// </summary>
public class ConcurrentTask : MonoBehaviour
{
    private class Task
    {
        public Action action;
        public Func<bool> condition;
    }

    private static ConcurrentTask _runner;
    private readonly List<Task> _tasks = new List<Task>();

    public static void EnQueue(Action action, Func<bool> condition)
    {
        if (_runner == null)
        {
            GameObject obj = new GameObject("ConcurrentTask");
            DontDestroyOnLoad(obj);
            _runner = obj.AddComponent<ConcurrentTask>();
        }
        _runner._tasks.Add(new Task { action = action, condition = condition });
    }

    private void Update()
    {
        for (int i = 0; i < _tasks.Count; i++)
        {
            Task task = _tasks[i];
            if (!task.condition())
                continue;
            _tasks.RemoveAt(i--);
            task.action();
        }
    }
}
