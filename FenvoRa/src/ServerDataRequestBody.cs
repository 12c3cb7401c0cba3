using System;

/// <summary>
/// Asks the server for the player's saved state (Global.LoadServerData).
/// </summary>
[Serializable]
public class ServerDataRequestBody
{
}
