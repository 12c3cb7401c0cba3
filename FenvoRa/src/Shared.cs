using UnityEngine;

/// <summary>
/// The dive's objects the rocket gun reaches: the UI manager and the game scene.
/// </summary>
public static class Shared
{
    public static UIManager Uimanager => UIManager.Instance;

    public static GameScene GameScene => Object.FindObjectOfType<GameScene>();
}
