using UnityEngine;

/// <summary>
/// Finds the diver by its player code.
/// </summary>
public class PlayerManager
{
    public static PlayerManager Instance { get; } = new PlayerManager();

    public PlayerInterface GetPlayer(int playerCode)
    {
        foreach (PlayerInterface player in Object.FindObjectsOfType<PlayerInterface>())
        {
            if (player.PlayerCode == playerCode)
                return player;
        }
        return null;
    }
}
