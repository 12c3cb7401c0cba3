/*
 * Keeps a shared undo history of Action callbacks: callers Push an undo callback after a change,
 * and Undo removes the newest one and runs it, either when called from code or when Update sees
 * Ctrl+Z. The list is static, so every CommandManager component shares it, while isLoading and
 * isEnable gate pushes and undos per component. Undo clears isEnable while a callback runs, so any
 * Push made by that callback is dropped instead of being recorded as new history.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class CommandManager : MonoBehaviour
{
	/// <summary>
	/// On first access this creates a GameObject holding the component and marks it
	/// DontDestroyOnLoad so it survives scene changes; later reads return the same object.
	/// </summary>
	public static CommandManager instance
	{
		get
		{
			if (CommandManager._instance == null)
			{
				CommandManager._instance = new GameObject("CommandManager").AddComponent<CommandManager>();
				UnityEngine.Object.DontDestroyOnLoad(CommandManager._instance.gameObject);
			}
			return CommandManager._instance;
		}
	}

	/// <summary>
	/// Appends item unless it matches the entry at idx, either as an equal delegate or by sharing
	/// the same MethodInfo. With the default idx of -1, or any idx out of range, no comparison is
	/// made and the item is always added. Example: with three entries, Push(f, 2) skips f when
	/// entry 2 wraps the same method.
	/// </summary>
	public void Push(Action item, int idx = -1)
	{
		// Pushes are dropped while loading or while an undo callback runs, so restored or undone
		// state is not recorded as new history.
		if (this.isLoading || !this.isEnable)
		{
			return;
		}
		bool isDuplicate = false;
		if (CommandManager.commandStack.Count > 0 && idx > -1 && idx < CommandManager.commandStack.Count)
		{
			if (item == CommandManager.commandStack[idx])
			{
				isDuplicate = true;
			}
			else if (item != null && CommandManager.commandStack[idx] != null && item.GetMethodInfo() == CommandManager.commandStack[idx].GetMethodInfo())
			{
				isDuplicate = true;
			}
		}
		if (!isDuplicate)
		{
			CommandManager.commandStack.Add(item);
		}
	}

	/// <summary>
	/// Removes and returns the newest entry without running it; returns null when the list is
	/// empty, which looks the same as a stored null entry.
	/// </summary>
	public Action Pop()
	{
		if (CommandManager.commandStack.Count == 0)
		{
			return null;
		}
		Action result = CommandManager.commandStack[CommandManager.commandStack.Count - 1];
		CommandManager.commandStack.RemoveAt(CommandManager.commandStack.Count - 1);
		return result;
	}

	/// <summary>
	/// Discards the newest entry only when it matches item by delegate equality or by method;
	/// otherwise the list is unchanged.
	/// </summary>
	public void RemoveTop(Action item)
	{
		if (this.isLoading)
		{
			return;
		}
		if (item == null || CommandManager.commandStack.Count == 0)
		{
			return;
		}
		Action action = CommandManager.commandStack[CommandManager.commandStack.Count - 1];
		if (item == action)
		{
			CommandManager.commandStack.RemoveAt(CommandManager.commandStack.Count - 1);
			return;
		}
		if (item != null && action != null && item.GetMethodInfo() == action.GetMethodInfo())
		{
			CommandManager.commandStack.RemoveAt(CommandManager.commandStack.Count - 1);
		}
	}

	public void Undo(Action target = null)
	{
		if (this.isLoading)
		{
			return;
		}
		if (!this.isEnable)
		{
			return;
		}
		if (CommandManager.commandStack.Count > 0)
		{
			// A target naming a different method than the top entry cancels the undo; a null top
			// entry does not block it and is popped.
			if (target != null && CommandManager.commandStack[CommandManager.commandStack.Count - 1] != null && target.GetMethodInfo() != CommandManager.commandStack[CommandManager.commandStack.Count - 1].GetMethodInfo())
			{
				return;
			}
			Action action = CommandManager.commandStack[CommandManager.commandStack.Count - 1];
			CommandManager.commandStack.RemoveAt(CommandManager.commandStack.Count - 1);
			if (action != null)
			{
				// Push checks isEnable, so anything the callback pushes is ignored until the flag
				// is restored.
				this.isEnable = false;
				action();
				this.isEnable = true;
			}
		}
	}

	public void Clear()
	{
		if (CommandManager.commandStack.Count > 0)
		{
			for (int i = CommandManager.commandStack.Count - 1; i >= 0; i--)
			{
				CommandManager.commandStack.RemoveAt(i);
			}
		}
	}

	public int GetLength()
	{
		return CommandManager.commandStack.Count;
	}

	/// <summary>
	/// Runs after the first scene loads and instantiates the CommandManager prefab from Resources
	/// when the scene holds no such component.
	/// </summary>
	[RuntimeInitializeOnLoadMethod(RuntimeInitializeLoadType.AfterSceneLoad)]
	private static void InitializeOnStartup()
	{
		if (GameObject.FindObjectOfType<CommandManager>() == null)
		{
			UnityEngine.Object.Instantiate<CommandManager>(Resources.Load<CommandManager>("CommandManager"));
		}
	}

	private void Update()
	{
		// Either Control key with Z undoes the newest entry with no target check.
		if (Input.GetKeyDown(KeyCode.Z) && (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)))
		{
			this.Undo(null);
		}
	}

	/// <summary>
	/// Static, so all CommandManager components share this list and it persists across scene loads.
	/// </summary>
	private static List<Action> commandStack = new List<Action>();

	private static CommandManager _instance = null;

	public bool isLoading;

	/// <summary>
	/// Push and Undo do nothing while this is false; Undo clears it for the length of a callback.
	/// </summary>
	public bool isEnable = true;
}
